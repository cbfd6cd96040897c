using System;
using System.Xml;

using Dranefen.PluginsInterface.AutoDesigner;
using Dranefen.PluginsInterface;


namespace Dranefen.PluginServices.AutoDesigner
{
	/// <summary>
	/// This class allows developers to create a controller that is purely based on a xml file.
	/// In this case a controller is created that can be described inside a file.
	/// </summary>
	public class XmlBasedController
		: AutoDesignerPluginController
	{
		/// <summary>
		/// Initialize a new instance of XmlBasedController.
		/// </summary>
		/// <remarks>
		/// The XmlBasedController contains a reference to the actual template. The template describes how a page should look.
		/// </remarks>
		/// <param name="configXmlFile">A controller description file.</param>
		public XmlBasedController( string configXmlFile )
		{
			this._sourceFile = configXmlFile;
			this.ReadTemplateFile( configXmlFile );
		}

		/// <summary>
		/// Reads the controller description out of the file.
		/// </summary>
		/// <param name="templateFile">The source file for the controller.</param>
		private void ReadTemplateFile( string templateFile )
		{
			XmlDocument doc = null;
			XmlNode controllerNode = null;

			doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load( templateFile );

			controllerNode = doc.SelectSingleNode( "//XmlBaseController" );

			if( controllerNode == null )
				throw new Exception(string.Format("Unable to land node XmlBaseController in file {0}", templateFile));

			this._templateFileName = controllerNode.Attributes["templateFile"].Value;
			this._pluginGuid = new Guid(controllerNode.Attributes["PluginGuid"].Value);

			XmlAttribute inputFileNode = controllerNode.Attributes["PluginGuid"];

			if( inputFileNode != null )
				this._key = inputFileNode.Value;

			doc = null;
		}

		#region Create Instance

		/// <summary>
		/// Create a new instance of the XmlBasedTemplate class.
		/// </summary>
		/// <returns>An initialized instance of the XmlBasedTemplate class.</returns>
		protected override Dranefen.PluginsInterface.PluginBase CreateInstance()
		{
            Type t = typeof(global::Dranefen.Plugins.AutoDesigner.XmlBasedTemplate);
	        global::Dranefen.Plugins.AutoDesigner.XmlBasedTemplate template = Activator.CreateInstance(t, _sourceFile, _templateFileName) as global::Dranefen.Plugins.AutoDesigner.XmlBasedTemplate;

			AutoDesignerBinding.EventBinder.Subscribe(template);
			return template;
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the unique identifier of the plug-in.
		/// </summary>
		public override Guid PluginGuid
		{
			get { return this._pluginGuid; }
		}

		/// <summary>
		/// Gets the key of the controller.
		/// </summary>
		public override string Key
		{
			get { return this._key; }
		}
		#endregion
		#region New methods

		private string _sourceFile;
		private Guid _pluginGuid;
		private string _key;
    	private string _templateFileName;

		/// <summary>
		/// Returns the source file where the plug-in controller was described.
		/// </summary>
		public string SourceFile
		{
			get { return this._sourceFile; }
		}
		#endregion
	}
}
