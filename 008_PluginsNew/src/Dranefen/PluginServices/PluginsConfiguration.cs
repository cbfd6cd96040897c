using System;
using System.Windows.Forms;

namespace Dranefen.PluginServices
{
	/// <summary>
	/// Configuration of all plugins
	/// </summary>
	public class PluginsConfiguration : Dranefen.General.Configuration
	{
		#region Class construction

		/// <summary>
		/// Returns the panel to session configuration if any
		/// </summary>
		/// <remarks>
		/// Derived classes must implement this method to return the panel
		/// in charge of configuring specific properties of subclasses of
		/// Configuration.
		/// If no properties are configured by the specific subclass,
		/// the method should return <code>null</code>.
		/// The panel returned will be installed into the dialog where the user
		/// configures the application, and will be notified when the user
		/// applies the changes or when he/she cancels them.
		/// </remarks>
		public override Dranefen.General.ConfigurationPanel ConfigurationPanel
		{
			get
			{
				return new PluginsConfigurationDialog(true);
			}
		}

		#endregion

		#region Configuration implementation

		public override void LoadDefaults()
		{
		}

		/// <summary>
		/// Informs the configuration object to save its current state
		/// </summary>
		/// <remarks>
		/// Overriden method to save custom's session configuration
		/// </remarks>
		public override void SaveCurrentState()
		{
			base.SaveCurrentState();
			if (PluginsManager.AllPluginCollections != null)
				foreach (System.Collections.Generic.KeyValuePair<string,BasePluginControllers> plugInController in PluginsManager.AllPluginCollections)
					plugInController.Value.SaveCurrentState();
		}

		/// <summary>
		/// Informs the configuration object to undo any changes done
		/// since last time the configuration was saved
		/// </summary>
		/// <remarks>
		/// Overriden method to undo session custom's configuration
		/// </remarks>
		public override void UndoChanges()
		{
			base.UndoChanges();
			if (PluginsManager.AllPluginCollections != null)
				foreach (System.Collections.Generic.KeyValuePair<string,BasePluginControllers> plugInController in PluginsManager.AllPluginCollections)
					plugInController.Value.UndoChanges();

		}

		/// <summary>
		/// Performs custom tasks before saving the configuration
		/// to a XML node
		/// </summary>
		/// <remarks>
		/// Derived classes can override this method to perform the saving
		/// operation asynchronously or just to perform checks
		/// before actually saving it
		/// </remarks>
		/// <exception cref="Dranefen.General.ConfigurationException">
		/// Thrown when a problem occured while performing the operation
		/// </exception>
		protected override void OnSavingConfiguration(object sender, System.EventArgs e)
		{
			if (PluginsManager.AllPluginCollections != null)
				foreach (System.Collections.Generic.KeyValuePair<string,BasePluginControllers> plugInController in PluginsManager.AllPluginCollections)
					plugInController.Value.SaveConfiguration();
		}
		#endregion
	}
}
