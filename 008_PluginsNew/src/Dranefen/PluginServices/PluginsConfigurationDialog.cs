using System.Collections.Generic;
using System.Windows.Forms;

namespace Dranefen.PluginServices
{
	/// <summary>
	/// The "Plugins" page of the preferences: lists every plugin the application holds and lets the user enable or disable it.
	/// </summary>
	public class PluginsConfigurationDialog : Dranefen.General.ConfigurationPanel
	{
		private ListView m_PluginsList;
		private bool m_Editable;

		/// <summary>
		/// Initializes a new instance of the <see cref="PluginsConfigurationDialog"/> class.
		/// </summary>
		/// <param name="editable">Whether the user may enable and disable plugins.</param>
		public PluginsConfigurationDialog(bool editable)
		{
			m_Editable = editable;
			m_PluginsList = new ListView();
			m_PluginsList.Dock = DockStyle.Fill;
			m_PluginsList.View = View.Details;
			m_PluginsList.CheckBoxes = true;
			m_PluginsList.FullRowSelect = true;
			m_PluginsList.Columns.Add("Plugin", 200);
			m_PluginsList.Columns.Add("Category", 150);
			m_PluginsList.ItemCheck += OnItemCheck;
			Controls.Add(m_PluginsList);
			UpdateConfigurationPanel();
		}

		/// <summary>
		/// Fills the list with the plugins and their state.
		/// </summary>
		public override void UpdateConfigurationPanel()
		{
			m_PluginsList.BeginUpdate();
			m_PluginsList.Items.Clear();
			m_PluginsList.Groups.Clear();
			foreach (KeyValuePair<string, BasePluginControllers> collection in PluginsManager.AllPluginCollections)
			{
				ListViewGroup group = m_PluginsList.Groups.Add(collection.Key, collection.Key);
				foreach (BasePluginController controller in collection.Value)
				{
					ListViewItem item = new ListViewItem(new string[] { controller.BaseInstance.Title, controller.BaseInstance.Category }, group);
					item.Checked = controller.Enabled;
					item.Tag = controller;
					m_PluginsList.Items.Add(item);
				}
			}
			m_PluginsList.EndUpdate();
		}

		private void OnItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!m_Editable)
			{
				e.NewValue = e.CurrentValue;
				return;
			}
			((BasePluginController)m_PluginsList.Items[e.Index].Tag).Enabled = e.NewValue == CheckState.Checked;
		}
	}
}
