using System;
using System.Collections.Generic;
using System.IO;
using Dranefen.PluginsInterface.Artwork;
using Dranefen.PluginsInterface.AutoDesigner;
using Dranefen.PluginsInterface.Filtering;
using Dranefen.PluginServices.AutoDesigner;

namespace Dranefen.PluginServices
{
	/// <summary>
	/// Finds the plugins and AutoDesigner items the application holds and keeps their controllers.
	/// </summary>
	public static class PluginsManager
	{
		private static CategorizedPluginControllers m_FilteringPlugins = new CategorizedPluginControllers();
		private static CategorizedPluginControllers m_ArtworkPlugins = new CategorizedPluginControllers();
		private static CategorizedPluginControllers m_AutoDesignerPlugins = new CategorizedPluginControllers();
		private static KeyBasedControllers m_AutoDesignerItems = new KeyBasedControllers();
		private static KeyBasedControllers m_AutoDesignerConfigItems = new KeyBasedControllers();
		private static PluginsConfiguration m_Configuration = new PluginsConfiguration();

		static PluginsManager()
		{
			foreach (Type type in typeof(PluginsManager).Assembly.GetTypes())
			{
				if (!type.IsClass || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) continue;

				if (typeof(FilteringPluginBase).IsAssignableFrom(type))
					m_FilteringPlugins.Add(new FilteringPluginController(type));
				else if (typeof(ArtworkPluginBase).IsAssignableFrom(type))
					m_ArtworkPlugins.Add(new ArtworkPluginController(type));
				else if (typeof(AutoDesignerPluginBase).IsAssignableFrom(type))
					m_AutoDesignerPlugins.Add(new AutoDesignerPluginController(type));
				else if (typeof(Item).IsAssignableFrom(type))
					m_AutoDesignerItems.Add(new BaseController(type));
				else if (typeof(ItemConfiguration).IsAssignableFrom(type))
					m_AutoDesignerConfigItems.Add(new BaseController(type));
			}

			string templates = Path.Combine(Path.GetDirectoryName(typeof(PluginsManager).Assembly.Location), TemplatesFolder);
			if (!Directory.Exists(templates)) return;
			string[] controllers = Directory.GetFiles(templates, "*.controller.xml", SearchOption.AllDirectories);
			Array.Sort(controllers, StringComparer.Ordinal);
			foreach (string controller in controllers)
				m_AutoDesignerPlugins.Add(new XmlBasedController(controller));
		}

		/// <summary>
		/// The folder beside the application that holds the AutoDesigner templates described by XML, one folder each with its
		/// controller file (<c>*.controller.xml</c>), its template file and the pictures it names.
		/// </summary>
		public const string TemplatesFolder = "Plugins/AutoDesigner";

		/// <summary>
		/// Gets the filtering plugins.
		/// </summary>
		public static CategorizedPluginControllers FilteringPlugins
		{
			get { return m_FilteringPlugins; }
		}

		/// <summary>
		/// Gets the artwork plugins.
		/// </summary>
		public static CategorizedPluginControllers ArtworkPlugins
		{
			get { return m_ArtworkPlugins; }
		}

		/// <summary>
		/// Gets the AutoDesigner templates.
		/// </summary>
		public static CategorizedPluginControllers AutoDesignerPlugins
		{
			get { return m_AutoDesignerPlugins; }
		}

		/// <summary>
		/// Gets the items AutoDesigner templates are made of.
		/// </summary>
		public static KeyBasedControllers AutoDesignerItems
		{
			get { return m_AutoDesignerItems; }
		}

		/// <summary>
		/// Gets the configurations of the items AutoDesigner templates are made of.
		/// </summary>
		public static KeyBasedControllers AutoDesignerConfigItems
		{
			get { return m_AutoDesignerConfigItems; }
		}

		/// <summary>
		/// Gets every collection of plugins, by name.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, BasePluginControllers>> AllPluginCollections
		{
			get
			{
				yield return new KeyValuePair<string, BasePluginControllers>("Filtering", m_FilteringPlugins);
				yield return new KeyValuePair<string, BasePluginControllers>("Artwork", m_ArtworkPlugins);
				yield return new KeyValuePair<string, BasePluginControllers>("AutoDesigner", m_AutoDesignerPlugins);
			}
		}

		/// <summary>
		/// Gets the configuration of the plugins, the "Plugins" page of the preferences.
		/// </summary>
		public static PluginsConfiguration Configuration
		{
			get { return m_Configuration; }
		}

		/// <summary>
		/// Disposes of the instances of every plugin.
		/// </summary>
		public static void DisposeAllPlugins()
		{
			foreach (KeyValuePair<string, BasePluginControllers> collection in AllPluginCollections)
				collection.Value.DisposePlugins();
		}
	}
}
