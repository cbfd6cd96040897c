/*
 * Builds a panel that lists auto-designer templates grouped into category pages and applies the
 * one the user picks. LoadTemplateCategories fills AvNksk42f1 once per panel instance, and each
 * TemplateCategory it keeps raises TemplateClicked into OnTemplateClicked. That handler checks the
 * plugin's controller, stores the picked plugin in mrmkeZii5A and loads its settings editor into
 * vsZkHnSVVh. With no editor the template is applied at once; otherwise OnApplyButtonClick applies
 * it later with the editor's parameters. The static helpers at the end each cast their object
 * arguments to a concrete WinForms or GUI type and set one property or return one value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using Dranefen.Global;
using Dranefen.AutoDesigner.Properties;
using Dranefen.BusinessLogic;
using Dranefen.GUI;
using Dranefen.General;
using Dranefen.GUI.Components;
using Dranefen.PluginServices;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.AutoDesigner
{
	public partial class AutoDesignerPanel : BaseApplicationPanel
	{
		#region Properties
		/// <summary>
		/// Parameters of the settings editor currently held in vsZkHnSVVh. It is null when
		/// LoadTemplateSettingsEditor found no editor for the picked plugin, and
		/// ApplySelectedTemplate then passes null along.
		/// </summary>
		public PluginParameters TemplateParameters
		{
			get { return (object)vsZkHnSVVh == null ? null : vsZkHnSVVh.Parameters; }
		}
		#endregion

		#region Event-Handlers
		/// <summary>
		/// Each of the four help handlers opens one fixed help topic, with this panel as the owner.
		/// </summary>
		private void OnRemovePictureHelpRequested(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.AuRemove_Picture);
		}

		private void OnEnhanceImageHelpRequested(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.AuEnhance_Image);
		}

		private void OnAddImageHelpRequested(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.AuAdd_Image);
		}

		private void OnAdvancedOptionsHelpRequested(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.AuAdvanced_Options);
		}

		private void OnTemplateClicked(object sender, TemplateEventArgs e)
		{
			// The controller is looked up in the AutoDesignerPlugins collection by the GUID of the
			// plugin's runtime type, not by any name.
			Dranefen.PluginServices.BaseController controller = ((Dranefen.PluginServices.BaseControllers)Dranefen.PluginServices.PluginsManager.AutoDesignerPlugins)[((object)e.Plugin).GetType().GUID];
			// When nJ3FEjo0wt rejects the controller, the upgrade dialog for PluginsPackage is
			// shown and the handler returns. The previous selection and editor stay as they were,
			// and the value written back to showDialog is not read.
			if (!nJ3FEjo0wt(controller))
			{
				bool showDialog = true;
				MainApplication.ShowUpgradeNowDialog(this, PackagingLogic.PluginsPackage, ref showDialog, true);
				return;
			}

			// The value stored here becomes the selected plugin read by both
			// LoadTemplateSettingsEditor and ApplySelectedTemplate, so it must be set before
			// either of them runs.
			this.mrmkeZii5A = (Dranefen.PluginsInterface.AutoDesigner.AutoDesignerPluginBase)uw(e);
			// If the plugin supplies a settings editor, applying waits for the Apply button.
			// Otherwise the template is applied immediately and TemplateParameters is null.
			if (!this.LoadTemplateSettingsEditor())
			{
				this.ApplySelectedTemplate();
			}
		}

		private void OnAddonsLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainApplication.OpenAddonsLink(this);
		}

		private void OnApplyButtonClick(object sender, System.EventArgs e)
		{
			this.ApplySelectedTemplate();
		}

		private void OnBackToTemplatesClick(object sender, System.EventArgs e)
		{
			// Only switches aqlkjFpfXJ back to I5dkFXCcF7. The loaded editor stays in SWkkrhRYFI
			// until the next template click clears it.
			this.aqlkjFpfXJ.SelectedPanel = this.I5dkFXCcF7;
		}

		private void OnOrderPrintsClick(object sender, System.EventArgs e)
		{
			MainApplication.ShowOrderPrintsDialog(this);
		}
		#endregion

		#region Non-API Methods
		/// <summary>
		/// Builds one HostedPanel per category type and one TemplateCategory per plugin id inside
		/// it. The fxGkZnyDNr flag makes every call after the first return at once, so plugins
		/// added later are not picked up.
		/// </summary>
		private void LoadTemplateCategories()
		{
			if (this.fxGkZnyDNr)
			{
				return;
			}

			// Layout is suspended while the children of AvNksk42f1 are cleared and rebuilt, so the
			// host does not relayout after each added panel.
			this.SuspendLayout();
			((System.Windows.Forms.Control.ControlCollection)vVIF9bFnCD(this.AvNksk42f1)).Clear();
			tx(this.aqlkjFpfXJ, this.I5dkFXCcF7);
			ICollection<string> types = ((Dranefen.PluginServices.CategorizedPluginControllers)Dranefen.PluginServices.PluginsManager.AutoDesignerPlugins).GetTypes();
			IEnumerator<string> typeEnumerator = types.GetEnumerator();
			// The enumerators are walked by hand. Each finally block disposes its enumerator even
			// if building a category throws, as a foreach loop would.
			try
			{
				while (ZLPjm0EAkZ(typeEnumerator))
				{
					string type = typeEnumerator.Current;
					Dranefen.GUI.HostedPanel categoryPanel = new Dranefen.GUI.HostedPanel();
					// Plugin ids are fetched per type string, so each type yields at most one page
					// holding all of its plugins.
					ICollection<string> pluginIds = (ICollection<string>)U7lFCU3Rim(Dranefen.PluginServices.PluginsManager.AutoDesignerPlugins, type);
					IEnumerator<string> pluginIdEnumerator = pluginIds.GetEnumerator();
					try
					{
						while (pluginIdEnumerator.MoveNext())
						{
							string pluginId = pluginIdEnumerator.Current;
							TemplateCategory category = new TemplateCategory();
							category.Dock = System.Windows.Forms.DockStyle.Top;
							cBDFm2hKnk(category, type, pluginId);
							// The click handler is attached before the LoadedTemplates check, so a
							// category that is then discarded has already been wired.
							category.TemplateClicked += new EventHandler<TemplateEventArgs>(this.OnTemplateClicked);
							category.Dock = System.Windows.Forms.DockStyle.Top;
							// A category with zero or fewer loaded templates is handed to
							// OY4jiUlWQ2 and skipped. It is never added to the page, so an empty
							// plugin leaves no visible entry.
							if (category.LoadedTemplates <= 0)
							{
								OY4jiUlWQ2(category);
								continue;
							}

							((System.Windows.Forms.Control)categoryPanel).Controls.Add((System.Windows.Forms.Control)category);
							uu(((System.Windows.Forms.Control)categoryPanel).Controls, category, 0);
						}
					}
					finally
					{
						if (pluginIdEnumerator != null)
						{
							i4gjlDd4nm(pluginIdEnumerator);
						}
					}

					// The page's text is the raw category type string. AutoScroll lets a page
					// whose categories exceed its height be scrolled.
					SetControlText(categoryPanel, type);
					((System.Windows.Forms.ScrollableControl)categoryPanel).AutoScroll = true;
					// When the uv result for the page's controls is above zero, the page is added
					// to AvNksk42f1. Otherwise it is disposed here, because it has no parent that
					// would dispose it later.
					if (uv(GetControls(categoryPanel)) > 0)
					{
						((System.Windows.Forms.Control.ControlCollection)vVIF9bFnCD(this.AvNksk42f1)).Add((System.Windows.Forms.Control)categoryPanel);
					}
					else
					{
						((System.ComponentModel.Component)categoryPanel).Dispose();
					}
				}
			}
			finally
			{
				if (typeEnumerator != null)
				{
					typeEnumerator.Dispose();
				}
			}

			// Set only after both loops finish. If building throws, the flag stays false and the
			// next call rebuilds from scratch.
			this.fxGkZnyDNr = true;
			bSkbj6X2Gg(this, true);
			// When no page was kept, a message box with an OK button and the Asterisk icon is
			// shown once. Later calls return early on fxGkZnyDNr and do not repeat it.
			if (uv(((Dranefen.GUI.PanelsHost)this.AvNksk42f1).HostedPanels) == 0)
			{
				VpebfljxkR(global::n.am("TgBvACAAQQB1AHQAbwAtAEQAZQBzAGkAZwBuAGUAcgAgAHAAbAB1AGcAaQBuAHMAIABhAHIAZQAgAGEAdgBhAGkAbABhAGIAbABlAC4ACgBQAGwAZQBhAHMAZQAgAG0AYQBrAGUAIABzAHUAcgBlACAAcABsAHUAZwBpAG4AcwAgAGEAcgBlACAAaQBuAHMAdABhAGwAbABlAGQAIABhAG4AZAAgAGUAbgBhAGIAbABlAGQAIABhAG4AZAAgAHQAcgB5ACAAYQBnAGEAaQBuAC4A"), global::n.am("TgBvACAAUABsAHUAZwBpAG4AcwAgAEYAbwB1AG4AZAA="), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, this);
			}
		}

		/// <summary>
		/// Returns aqlkjFpfXJ to I5dkFXCcF7 and runs the selected plugin through mCjOumxm8. It then
		/// switches eiwF31KvZS to XqBFhFFrX7 and sets jtLkygIPS1 to record that a template was
		/// applied.
		/// </summary>
		private void ApplySelectedTemplate()
		{
			this.aqlkjFpfXJ.SelectedPanel = this.I5dkFXCcF7;
			// The as cast yields null both when no editor was loaded and when the editor is a
			// PluginSettingsEditor that is not a TemplateSettingsEditor. TemplateParameters is
			// read twice, once directly and once through hDljnw2dr.
			mCjOumxm8(this.mrmkeZii5A, (object)this.vsZkHnSVVh as Dranefen.PluginsInterface.AutoDesigner.TemplateSettingsEditor, this.TemplateParameters, hDljnw2dr(this.mrmkeZii5A, this.TemplateParameters), true);
			this.eiwF31KvZS.SelectedPanel = this.XqBFhFFrX7;
			this.jtLkygIPS1 = true;
		}

		private bool LoadTemplateSettingsEditor()
		{
			// Cleared before the lookup, so the previous plugin's editor is removed even when the
			// new plugin has none.
			this.SWkkrhRYFI.Controls.Clear();
			this.vsZkHnSVVh = (Dranefen.PluginsInterface.PluginSettingsEditor)RmhFvoJ1FR(this.mrmkeZii5A);
			// A null editor leaves vsZkHnSVVh null and SWkkrhRYFI empty, and the false result
			// tells OnTemplateClicked to apply immediately.
			if ((object)this.vsZkHnSVVh == null)
			{
				return false;
			}

			// Fill docking makes the editor take the whole area of SWkkrhRYFI, which holds no
			// other control after the Clear above.
			SetDock(this.vsZkHnSVVh, System.Windows.Forms.DockStyle.Fill);
			AddControl(this.SWkkrhRYFI.Controls, this.vsZkHnSVVh);
			tx(this.aqlkjFpfXJ, this.kXokJMlL8f);
			return true;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Every helper below takes object parameters and casts them directly, so passing the wrong
		/// type throws InvalidCastException at the cast rather than failing silently.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((System.Windows.Forms.Control)control).SuspendLayout();
		}

		internal static void BeginComponentInit(object component)
		{
			((System.ComponentModel.ISupportInitialize)component).BeginInit();
		}

		internal static void SetToolTip(object toolTip, object control, object text)
		{
			((Dranefen.GUI.Components.ToolTip)toolTip).SetToolTip((System.Windows.Forms.Control)control, (string)text);
		}

		internal static void SetToolStripItemName(object item, object name)
		{
			((System.Windows.Forms.ToolStripItem)item).Name = (string)name;
		}

		/// <summary>
		/// The GetResourceN helpers return the value of one static Resources method as a plain
		/// object, and the caller must cast it back.
		/// </summary>
		internal static object GetResource1()
		{
			return Dranefen.AutoDesigner.Properties.Resources.oq5B29IK2k();
		}

		internal static void SetToolStripItemImage(object item, object image)
		{
			((System.Windows.Forms.ToolStripItem)item).Image = (System.Drawing.Image)image;
		}

		internal static void SetToolStripItemText(object item, object text)
		{
			((System.Windows.Forms.ToolStripItem)item).Text = (string)text;
		}

		internal static void SetToolStripItemSize(object item, System.Drawing.Size size)
		{
			((System.Windows.Forms.ToolStripItem)item).Size = size;
		}

		internal static void AddToolStripItemClick(object item, object handler)
		{
			((System.Windows.Forms.ToolStripItem)item).Click += (System.EventHandler)handler;
		}

		internal static object GetResource2()
		{
			return Dranefen.AutoDesigner.Properties.Resources.vq();
		}

		internal static object GetResource3()
		{
			return Dranefen.AutoDesigner.Properties.Resources.XnUiwslu3();
		}

		internal static object GetToolStripItems(object toolStrip)
		{
			return ((System.Windows.Forms.ToolStrip)toolStrip).Items;
		}

		internal static void AddToolStripItemRange(object items, object range)
		{
			((System.Windows.Forms.ToolStripItemCollection)items).AddRange((System.Windows.Forms.ToolStripItem[])range);
		}

		internal static void SetControlName(object control, object name)
		{
			((System.Windows.Forms.Control)control).Name = (string)name;
		}

		internal static void SetShortcutKeyDisplayString(object item, object text)
		{
			((System.Windows.Forms.ToolStripMenuItem)item).ShortcutKeyDisplayString = (string)text;
		}

		internal static void SetCheckOnClick(object item, bool value)
		{
			((System.Windows.Forms.ToolStripMenuItem)item).CheckOnClick = value;
		}

		internal static object GetControls(object control)
		{
			return ((System.Windows.Forms.Control)control).Controls;
		}

		internal static void AddControl(object controls, object control)
		{
			((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
		}

		internal static void SetDock(object control, System.Windows.Forms.DockStyle dock)
		{
			((System.Windows.Forms.Control)control).Dock = dock;
		}

		/// <summary>
		/// Sets the index on a PanelsHost; only that type is accepted, any other object fails the
		/// cast.
		/// </summary>
		internal static void SetSelectedIndex(object host, int index)
		{
			((Dranefen.GUI.PanelsHost)host).SelectedIndex = index;
		}

		internal static void SetSize(object control, System.Drawing.Size size)
		{
			((System.Windows.Forms.Control)control).Size = size;
		}

		internal static void SetTabIndex(object control, int index)
		{
			((System.Windows.Forms.Control)control).TabIndex = index;
		}

		internal static void SetLocation(object control, System.Drawing.Point location)
		{
			((System.Windows.Forms.Control)control).Location = location;
		}

		internal static void SetPushed(object control, bool value)
		{
			((Dranefen.GUI.BaseControl)control).Pushed = value;
		}

		internal static void SetTabStop(object control, bool value)
		{
			((System.Windows.Forms.Control)control).TabStop = value;
		}

		internal static void SetProgressValue(object progressBar, int value)
		{
			((Dranefen.GUI.ProgressBar)progressBar).Value = value;
		}

		internal static void SetProgressValueFormat(object progressBar, object format)
		{
			((Dranefen.GUI.ProgressBar)progressBar).ValueFormat = (string)format;
		}

		internal static void SetAllowDrop(object control, bool value)
		{
			((System.Windows.Forms.Control)control).AllowDrop = value;
		}

		internal static void SetAnimateSelection(object pictureBox, bool value)
		{
			((Dranefen.GUI.AdvancedPictureBox)pictureBox).AnimateSelection = value;
		}

		internal static void SetCursor(object control, object cursor)
		{
			((System.Windows.Forms.Control)control).Cursor = (System.Windows.Forms.Cursor)cursor;
		}

		internal static void SetImageTrackerContextMenu(object pictureBox, object menu)
		{
			((Dranefen.GUI.AdvancedPictureBox)pictureBox).ImageTrackerContextMenu = (System.Windows.Forms.ContextMenuStrip)menu;
		}

		internal static void SetSurfaceCurrentSize(object surface, System.Drawing.Size size)
		{
			((WorkingSurface)surface).SurfaceCurrentSize = size;
		}

		internal static void SetAnchor(object control, System.Windows.Forms.AnchorStyles anchor)
		{
			((System.Windows.Forms.Control)control).Anchor = anchor;
		}

		internal static void SetControlText(object control, object text)
		{
			((System.Windows.Forms.Control)control).Text = (string)text;
		}

		internal static void SetLabelTextAlign(object label, System.Drawing.ContentAlignment alignment)
		{
			((System.Windows.Forms.Label)label).TextAlign = alignment;
		}

		internal static void AddLinkClicked(object linkLabel, object handler)
		{
			((System.Windows.Forms.LinkLabel)linkLabel).LinkClicked += (System.Windows.Forms.LinkLabelLinkClickedEventHandler)handler;
		}

		internal static void SetBaseColor(object control, System.Drawing.Color color)
		{
			((Dranefen.GUI.BaseControl)control).BaseColor = color;
		}

		internal static void SetBaseColorType(object control, Dranefen.GUI.SkinType type)
		{
			((Dranefen.GUI.BaseControl)control).BaseColorType = type;
		}

		internal static void SetForeColor(object control, System.Drawing.Color color)
		{
			((System.Windows.Forms.Control)control).ForeColor = color;
		}

		internal static void SetSkinPath(object control, object path)
		{
			((Dranefen.GUI.BaseControl)control).SkinPath = (string)path;
		}

		/// <summary>
		/// Color.FromArgb throws ArgumentException for any component outside 0 to 255; for example
		/// ColorFromArgb(128, 255, 0, 0) gives a half-transparent red.
		/// </summary>
		internal static System.Drawing.Color ColorFromArgb(int alpha, int red, int green, int blue)
		{
			return System.Drawing.Color.FromArgb(alpha, red, green, blue);
		}

		internal static object GetResource4()
		{
			return Dranefen.AutoDesigner.Properties.Resources.QH6hdKXfc();
		}

		internal static void SetMenuItemsWidth(object menuItem, int width)
		{
			((Dranefen.GUI.MenuItem)menuItem).ItemsWidth = width;
		}

		internal static void SetMenuItemShortcutKeyDisplayString(object menuItem, object text)
		{
			((Dranefen.GUI.MenuItem)menuItem).ShortcutKeyDisplayString = (string)text;
		}

		internal static void SetBaseControlTextAlign(object control, System.Drawing.ContentAlignment alignment)
		{
			((Dranefen.GUI.BaseControl)control).TextAlign = alignment;
		}

		/// <summary>
		/// ExpandedBoolean is the GUI library's own type, so this works only on controls deriving
		/// from BaseControl.
		/// </summary>
		internal static void SetEffectsEnabled(object control, Dranefen.GUI.ExpandedBoolean value)
		{
			((Dranefen.GUI.BaseControl)control).EffectsEnabled = value;
		}

		internal static object GetResource5()
		{
			return Dranefen.AutoDesigner.Properties.Resources.HYjvvxwx9();
		}

		internal static void SetButtonImage(object button, object image)
		{
			((Dranefen.GUI.Button)button).Image = (System.Drawing.Image)image;
		}

		internal static void AddControlClick(object control, object handler)
		{
			((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;
		}

		internal static void SetSpacingBetween(object menuItem, int spacing)
		{
			((Dranefen.GUI.MenuItem)menuItem).SpacingBetween = spacing;
		}

		internal static void SetSpacingRight(object menuItem, int spacing)
		{
			((Dranefen.GUI.MenuItem)menuItem).SpacingRight = spacing;
		}

		internal static object GetResource6()
		{
			return Dranefen.AutoDesigner.Properties.Resources.mYRBbao0Cq();
		}

		internal static object GetResource7()
		{
			return Dranefen.AutoDesigner.Properties.Resources.D9L5cEZg1();
		}

		internal static object GetResource8()
		{
			return Dranefen.AutoDesigner.Properties.Resources.rOZgUQGe4();
		}

		internal static System.Drawing.Color GetWhite()
		{
			return System.Drawing.Color.White;
		}

		internal static void SetBackColor(object control, System.Drawing.Color color)
		{
			((System.Windows.Forms.Control)control).BackColor = color;
		}

		/// <summary>
		/// The three-argument FromArgb sets alpha to 255, so ColorFromRgb(0, 0, 0) is fully opaque
		/// black.
		/// </summary>
		internal static System.Drawing.Color ColorFromRgb(int red, int green, int blue)
		{
			return System.Drawing.Color.FromArgb(red, green, blue);
		}

		internal static System.Drawing.Color GetGray()
		{
			return System.Drawing.Color.Gray;
		}

		/// <summary>
		/// Both border setters target SimplePanel; a plain WinForms Panel fails the cast.
		/// </summary>
		internal static void SetBottomBorderColor(object panel, System.Drawing.Color color)
		{
			((Dranefen.GUI.SimplePanel)panel).BottomBorderColor = color;
		}

		internal static void SetPadding(object control, System.Windows.Forms.Padding padding)
		{
			((System.Windows.Forms.Control)control).Padding = padding;
		}

		internal static void SetTopBorderColor(object panel, System.Drawing.Color color)
		{
			((Dranefen.GUI.SimplePanel)panel).TopBorderColor = color;
		}

		internal static System.Drawing.Color GetGainsboro()
		{
			return System.Drawing.Color.Gainsboro;
		}

		/// <summary>
		/// Like SetEffectsEnabled, this needs a BaseControl and takes the GUI library's
		/// ExpandedBoolean rather than a bool.
		/// </summary>
		internal static void SetShadowEnabled(object control, Dranefen.GUI.ExpandedBoolean value)
		{
			((Dranefen.GUI.BaseControl)control).ShadowEnabled = value;
		}

		internal static object GetResource9()
		{
			return Dranefen.AutoDesigner.Properties.Resources.VmIBpjSFZo();
		}

		/// <summary>
		/// Returns the value of Resources.vr as a plain object, like the other GetResourceN
		/// helpers.
		/// </summary>
		internal static object GetResource10()
		{
			return Dranefen.AutoDesigner.Properties.Resources.vr();
		}
		#endregion
	}
}
