using System;
using System.Collections.Generic;

namespace Dranefen.PluginServices
{
	/// <summary>
	/// Controllers found by the <see cref="Guid"/> of their type.
	/// </summary>
	public class BaseControllers : IEnumerable<BaseController>
	{
		private List<BaseController> m_Controllers = new List<BaseController>();
		private Dictionary<Guid, BaseController> m_ByGuid = new Dictionary<Guid, BaseController>();

		/// <summary>
		/// Adds a controller.
		/// </summary>
		/// <param name="controller">The controller.</param>
		public virtual void Add(BaseController controller)
		{
			m_Controllers.Add(controller);
			m_ByGuid[controller.PluginGuid] = controller;
		}

		/// <summary>
		/// Gets the controller of the type with the given <see cref="Guid"/>, or <see langword="null"/>.
		/// </summary>
		public BaseController this[Guid guid]
		{
			get
			{
				BaseController controller;
				return m_ByGuid.TryGetValue(guid, out controller) ? controller : null;
			}
		}

		/// <summary>
		/// Gets the number of controllers.
		/// </summary>
		public int Count
		{
			get { return m_Controllers.Count; }
		}

		/// <summary>
		/// Returns an enumerator over the controllers, in the order they were added.
		/// </summary>
		public IEnumerator<BaseController> GetEnumerator()
		{
			return m_Controllers.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_Controllers.GetEnumerator();
		}
	}

	/// <summary>
	/// Controllers found by the <see cref="Guid"/> of their type and by their key.
	/// </summary>
	public class KeyBasedControllers : BaseControllers
	{
		private Dictionary<string, BaseController> m_ByKey = new Dictionary<string, BaseController>();

		/// <summary>
		/// Adds a controller.
		/// </summary>
		/// <param name="controller">The controller.</param>
		public override void Add(BaseController controller)
		{
			base.Add(controller);
			if (controller.Key != null) m_ByKey[controller.Key] = controller;
		}

		/// <summary>
		/// Gets the controller with the given key, or <see langword="null"/>.
		/// </summary>
		public BaseController this[string key]
		{
			get
			{
				BaseController controller;
				return key != null && m_ByKey.TryGetValue(key, out controller) ? controller : null;
			}
		}
	}

	/// <summary>
	/// Controllers of plugins, whose state can be saved and undone together.
	/// </summary>
	public class BasePluginControllers : KeyBasedControllers
	{
		/// <summary>
		/// Occurs when the configuration of the plugins was saved.
		/// </summary>
		public event EventHandler ConfigurationSaved;

		/// <summary>
		/// Remembers the current state of every plugin.
		/// </summary>
		public void SaveCurrentState()
		{
			foreach (BasePluginController controller in this) controller.SaveCurrentState();
		}

		/// <summary>
		/// Goes back to the last remembered state of every plugin.
		/// </summary>
		public void UndoChanges()
		{
			foreach (BasePluginController controller in this) controller.UndoChanges();
		}

		/// <summary>
		/// Writes the configuration of every plugin and raises <see cref="ConfigurationSaved"/>.
		/// </summary>
		public void SaveConfiguration()
		{
			foreach (BasePluginController controller in this) controller.SaveConfiguration();
			if (ConfigurationSaved != null) ConfigurationSaved(this, EventArgs.Empty);
		}

		/// <summary>
		/// Disposes of the instances of the plugins.
		/// </summary>
		public void DisposePlugins()
		{
			foreach (BasePluginController controller in this) controller.DisposeInstance();
		}
	}

	/// <summary>
	/// Controllers of plugins listed by their type and category.
	/// </summary>
	public class CategorizedPluginControllers : BasePluginControllers
	{
		/// <summary>
		/// Returns the types of the plugins held.
		/// </summary>
		public ICollection<string> GetTypes()
		{
			List<string> types = new List<string>();
			foreach (BasePluginController controller in this)
				if (!types.Contains(controller.BaseInstance.Type)) types.Add(controller.BaseInstance.Type);
			return types;
		}

		/// <summary>
		/// Returns the categories of the plugins of the given type.
		/// </summary>
		/// <param name="type">The type of the plugins.</param>
		public ICollection<string> GetCategories(string type)
		{
			List<string> categories = new List<string>();
			foreach (BasePluginController controller in this)
				if (controller.BaseInstance.Type == type && !categories.Contains(controller.BaseInstance.Category))
					categories.Add(controller.BaseInstance.Category);
			return categories;
		}
	}
}
