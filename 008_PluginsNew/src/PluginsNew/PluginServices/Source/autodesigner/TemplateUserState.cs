using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// A template project: the template it is made with, its settings and its pages with what the user put in their layers.
	/// </summary>
	/// <remarks>
	/// The file keeps, for each page, its kind, title and flips, or the page it is a copy of, and the configuration of each
	/// layer; loading makes the pages again with the template, found among <see cref="PluginsManager.AutoDesignerPlugins"/>.
	/// </remarks>
	public sealed class TemplateUserState
	{
		private const string RootName = "TemplateUserState";

		/// <summary>
		/// Initializes a new instance of TemplateUserState.
		/// </summary>
		/// <param name="pluginGuid">The <see cref="Guid"/> the template is listed under.</param>
		/// <param name="pluginParams">The settings of the project, or <see langword="null"/>.</param>
		/// <param name="pages">The pages of the project.</param>
		public TemplateUserState( Guid pluginGuid, PluginParameters pluginParams, PagesContainer pages )
		{
			this._pluginGuid = pluginGuid;
			this._pluginParams = pluginParams;
			this._pages = pages;
		}

		/// <summary>
		/// Gets the <see cref="Guid"/> the template is listed under.
		/// </summary>
		public Guid PluginGuid
		{
			get { return this._pluginGuid; }
		}

		/// <summary>
		/// Gets the settings of the project.
		/// </summary>
		public PluginParameters PluginParams
		{
			get { return this._pluginParams; }
		}

		/// <summary>
		/// Gets the pages of the project.
		/// </summary>
		public PagesContainer Pages
		{
			get { return this._pages; }
		}

		/// <summary>
		/// Writes the project to a file.
		/// </summary>
		/// <param name="path">The file.</param>
		public void Save( string path )
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
			namespaces.Add( string.Empty, string.Empty );

			using( XmlWriter writer = XmlWriter.Create( path, settings ) )
			{
				writer.WriteStartElement( RootName );
				writer.WriteAttributeString( "PluginGuid", this._pluginGuid.ToString() );

				if( this._pluginParams != null )
				{
					writer.WriteStartElement( "Parameters" );
					writer.WriteAttributeString( "type", this._pluginParams.GetType().FullName );
					new XmlSerializer( this._pluginParams.GetType() ).Serialize( writer, this._pluginParams, namespaces );
					writer.WriteEndElement();
				}

				foreach( Page page in this._pages )
				{
					writer.WriteStartElement( "Page" );
					CopyPage copy = page as CopyPage;
					if( copy != null )
					{
						writer.WriteAttributeString( "copyOf", this._pages.IndexOf( copy.CopyOf ).ToString( CultureInfo.InvariantCulture ) );
						writer.WriteEndElement();
						continue;
					}

					writer.WriteAttributeString( "type", page.Type.Key );
					writer.WriteAttributeString( "title", page.Title );
					writer.WriteAttributeString( "flipHorizontally", XmlConvert.ToString( page.FlipHorizontally ) );
					writer.WriteAttributeString( "flipVertically", XmlConvert.ToString( page.FlipVertically ) );
					foreach( KeyValuePair<string, Layer> pair in page.Layers )
					{
						writer.WriteStartElement( "Layer" );
						writer.WriteAttributeString( "key", pair.Key );
						writer.WriteAttributeString( "visible", XmlConvert.ToString( pair.Value.Visible ) );
						ItemConfiguration configuration = pair.Value.Configuration;
						if( configuration != null )
						{
							writer.WriteAttributeString( "config", configuration.GetType().GUID.ToString() );
							new XmlSerializer( configuration.GetType() ).Serialize( writer, configuration, namespaces );
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads a project from a file and makes its pages again with its template.
		/// </summary>
		/// <param name="path">The file.</param>
		/// <returns>The project.</returns>
		/// <exception cref="InvalidDataException">The file is not a template project, or its template is not installed.</exception>
		public static TemplateUserState Load( string path )
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.Load( path );
			}
			catch( XmlException exception )
			{
				throw new InvalidDataException( string.Format( "{0} is not a template project.", path ), exception );
			}
			XmlElement root = document.DocumentElement;
			if( root.Name != RootName )
				throw new InvalidDataException( string.Format( "{0} is not a template project.", path ) );

			Guid pluginGuid = new Guid( root.GetAttribute( "PluginGuid" ) );
			AutoDesignerPluginController controller = PluginsManager.AutoDesignerPlugins[pluginGuid] as AutoDesignerPluginController;
			if( controller == null )
				throw new InvalidDataException( string.Format( "The template {0} of {1} is not installed.", pluginGuid, path ) );
			AutoDesignerPluginBase plugin = controller.Instance;

			PluginParameters parameters = null;
			XmlElement parametersNode = root.SelectSingleNode( "Parameters" ) as XmlElement;
			if( parametersNode != null )
				parameters = (PluginParameters)Deserialize( typeof( PluginParameters ).Assembly.GetType( parametersNode.GetAttribute( "type" ), true ), parametersNode );

			XmlNodeList pageNodes = root.SelectNodes( "Page" );
			Page[] pages = new Page[pageNodes.Count];
			for( int index = 0; index < pages.Length; index++ )
			{
				XmlElement pageNode = (XmlElement)pageNodes[index];
				if( pageNode.HasAttribute( "copyOf" ) )
					continue;

				Page page = plugin.GenerateCustomPage( GetPageType( plugin, pageNode.GetAttribute( "type" ) ) );
				page.Title = pageNode.GetAttribute( "title" );
				page.FlipHorizontally = XmlConvert.ToBoolean( pageNode.GetAttribute( "flipHorizontally" ) );
				page.FlipVertically = XmlConvert.ToBoolean( pageNode.GetAttribute( "flipVertically" ) );
				foreach( XmlElement layerNode in pageNode.SelectNodes( "Layer" ) )
				{
					Layer layer = page.Layers[layerNode.GetAttribute( "key" )];
					layer.Visible = XmlConvert.ToBoolean( layerNode.GetAttribute( "visible" ) );
					layer.Configuration = layerNode.HasAttribute( "config" )
						? (ItemConfiguration)Deserialize( PluginsManager.AutoDesignerConfigItems[new Guid( layerNode.GetAttribute( "config" ) )].Type, layerNode )
						: null;
				}
				pages[index] = page;
			}

			PagesContainer container = new PagesContainer();
			for( int index = 0; index < pages.Length; index++ )
			{
				XmlElement pageNode = (XmlElement)pageNodes[index];
				if( pageNode.HasAttribute( "copyOf" ) )
					pages[index] = new CopyPage( pages[XmlConvert.ToInt32( pageNode.GetAttribute( "copyOf" ) )] );
				container.AddPage( pages[index] );
			}
			return new TemplateUserState( pluginGuid, parameters, container );
		}

		private static PageType GetPageType( AutoDesignerPluginBase plugin, string key )
		{
			foreach( PageType pageType in plugin.PageTypes )
				if( pageType.Key == key )
					return pageType;
			throw new InvalidDataException( string.Format( "The template {0} has no page type {1}.", plugin.Title, key ) );
		}

		private static object Deserialize( Type type, XmlElement parent )
		{
			foreach( XmlNode child in parent.ChildNodes )
				if( child is XmlElement )
					return new XmlSerializer( type ).Deserialize( new XmlNodeReader( child ) );
			return null;
		}

		private readonly Guid _pluginGuid;
		private readonly PluginParameters _pluginParams;
		private readonly PagesContainer _pages;
	}
}
