using System;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.Artwork;
using Dranefen.PluginsInterface.AutoDesigner;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.PluginServices
{
	/// <summary>
	/// Holds a plugin type and creates its single instance when it is first needed.
	/// </summary>
	public class BasePluginController : BaseController
	{
		private PluginBase m_Instance;
		private bool m_Enabled = true;
		private bool m_SavedEnabled = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePluginController"/> class.
		/// </summary>
		/// <param name="type">The plugin type.</param>
		public BasePluginController(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Creates the instance of the plugin.
		/// </summary>
		protected virtual PluginBase CreateInstance()
		{
			return (PluginBase)Activator.CreateInstance(Type);
		}

		/// <summary>
		/// Gets the instance of the plugin, created on first use.
		/// </summary>
		public PluginBase BaseInstance
		{
			get
			{
				if (m_Instance == null) m_Instance = CreateInstance();
				return m_Instance;
			}
		}

		/// <summary>
		/// Gets or sets whether the plugin is offered to the user.
		/// </summary>
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>
		/// Gets whether the plugin may be used; every plugin the application holds may.
		/// </summary>
		public bool Validated
		{
			get { return true; }
		}

		/// <summary>
		/// Remembers the current state so that <see cref="UndoChanges"/> can go back to it.
		/// </summary>
		public void SaveCurrentState()
		{
			m_SavedEnabled = m_Enabled;
		}

		/// <summary>
		/// Goes back to the state of the last <see cref="SaveCurrentState"/>.
		/// </summary>
		public void UndoChanges()
		{
			m_Enabled = m_SavedEnabled;
		}

		/// <summary>
		/// Writes the configuration of the plugin when its instance was created.
		/// </summary>
		public void SaveConfiguration()
		{
			if (m_Instance != null && m_Instance.Configuration != null)
				m_Instance.Configuration.SaveConfiguration();
			SaveCurrentState();
		}

		/// <summary>
		/// Disposes of the instance of the plugin, if it was created.
		/// </summary>
		public void DisposeInstance()
		{
			if (m_Instance != null) m_Instance.Dispose();
			m_Instance = null;
		}
	}

	/// <summary>
	/// Holds a filtering plugin.
	/// </summary>
	public class FilteringPluginController : BasePluginController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilteringPluginController"/> class.
		/// </summary>
		/// <param name="type">The plugin type, a <see cref="FilteringPluginBase"/>.</param>
		public FilteringPluginController(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Gets the instance of the plugin.
		/// </summary>
		public FilteringPluginBase Instance
		{
			get { return (FilteringPluginBase)BaseInstance; }
		}
	}

	/// <summary>
	/// Holds an artwork plugin.
	/// </summary>
	public class ArtworkPluginController : BasePluginController
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ArtworkPluginController"/> class.
		/// </summary>
		/// <param name="type">The plugin type, an <see cref="ArtworkPluginBase"/>.</param>
		public ArtworkPluginController(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Gets the instance of the plugin.
		/// </summary>
		public ArtworkPluginBase Instance
		{
			get { return (ArtworkPluginBase)BaseInstance; }
		}
	}

	/// <summary>
	/// Holds an AutoDesigner template.
	/// </summary>
	public class AutoDesignerPluginController : BasePluginController
	{
		/// <summary>
		/// Initializes a new instance for controllers that create their templates themselves.
		/// </summary>
		protected AutoDesignerPluginController()
			: base(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AutoDesignerPluginController"/> class.
		/// </summary>
		/// <param name="type">The template type, an <see cref="AutoDesignerPluginBase"/>.</param>
		public AutoDesignerPluginController(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Gets the instance of the template.
		/// </summary>
		public AutoDesignerPluginBase Instance
		{
			get { return (AutoDesignerPluginBase)BaseInstance; }
		}
	}
}
