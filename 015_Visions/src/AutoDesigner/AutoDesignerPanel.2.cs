/*
 * Thin internal static wrappers on the panel class, each either returning a static value (resource
 * icons, colours, cursors, the temp folder, the plugin list, the JPEG format) or forwarding to
 * exactly one property, event, method or indexer of the argument it is given. They keep no state
 * of their own, so call order matters only where the wrapped member needs it: layout and
 * initialization must be suspended or begun before the Resume and End wrappers, and enumerators
 * must be moved before they are read. Many getters return object, so callers cast the result back
 * to the concrete type. A null instance argument throws NullReferenceException from the member
 * access rather than being checked here.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing;
using System.Collections.Generic;

using Dranefen.General;
using Dranefen.General.Controls;

using Dranefen.GlobalConfiguration;
using Dranefen.GlobalConfiguration.AutoDesigner;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.GUI;
using Dranefen.GUI.Dialogs.PrintPreviewDialog;

using Dranefen.Imaging;
using Dranefen.Global;
using Dranefen.Flickr;

namespace Dranefen.AutoDesigner
{
	public partial class AutoDesignerPanel : Dranefen.General.BaseApplicationPanel
	{
		internal static void SetItemsSizeMode(TabbedPanelsHost host, TabbedPanelsHost.ItemsSizeModes mode)
		{
			host.ItemsSizeMode = mode;
		}

		internal static void SetItemTextAlign(TabbedPanelsHost host, ContentAlignment alignment)
		{
			host.ItemTextAlign = alignment;
		}

		internal static void SetTabFontColor(HostedPanel panel, Color color)
		{
			panel.TabFontColor = color;
		}

		internal static void SetTabWidth(HostedPanel panel, int width)
		{
			panel.TabWidth = width;
		}

		/// <summary>
		/// AddRange appends the headers after any existing columns, in array order, and that is the
		/// order in which they are displayed.
		/// </summary>
		internal static void AddColumns(ListView.ColumnHeaderCollection columns, ColumnHeader[] headers)
		{
			columns.AddRange(headers);
		}

		internal static void SetFullRowSelect(ListView listView, bool value)
		{
			listView.FullRowSelect = value;
		}

		internal static void SetShowItemToolTips(ListView listView, bool value)
		{
			listView.ShowItemToolTips = value;
		}

		/// <summary>
		/// Forwarded as given; the value changes how state images such as check boxes are drawn,
		/// not the list's contents.
		/// </summary>
		internal static void SetUseCompatibleStateImageBehavior(ListView listView, bool value)
		{
			listView.UseCompatibleStateImageBehavior = value;
		}

		internal static void SetView(ListView listView, System.Windows.Forms.View view)
		{
			listView.View = view;
		}

		/// <summary>
		/// Each call adds another subscription, so registering the same handler twice makes it run
		/// twice per activation.
		/// </summary>
		internal static void AddItemActivateHandler(ListView listView, EventHandler handler)
		{
			listView.ItemActivate += handler;
		}

		/// <summary>
		/// Same as the item-activate wrapper: repeated calls stack subscriptions rather than
		/// replacing one.
		/// </summary>
		internal static void AddKeyDownHandler(Control control, KeyEventHandler handler)
		{
			control.KeyDown += handler;
		}

		/// <summary>
		/// Besides a pixel width, WinForms accepts -1 to size the column to its longest item and -2
		/// to size it to its header text.
		/// </summary>
		internal static void SetColumnWidth(ColumnHeader column, int width)
		{
			column.Width = width;
		}

		/// <summary>
		/// Returned as object, so the caller casts it to the resource's real type before using it
		/// as an image.
		/// </summary>
		internal static object GetLayersIcon()
		{
			return Dranefen.AutoDesigner.Properties.Resources.LayersIcon;
		}

		internal static void SetListBorderStyle(ListView listView, BorderStyle style)
		{
			listView.BorderStyle = style;
		}

		internal static void SetHeaderStyle(ListView listView, ColumnHeaderStyle style)
		{
			listView.HeaderStyle = style;
		}

		/// <summary>
		/// Passing false keeps the selected rows highlighted after the list loses focus.
		/// </summary>
		internal static void SetHideSelection(ListView listView, bool value)
		{
			listView.HideSelection = value;
		}

		internal static void SetEnableClose(TaskPanel panel, bool value)
		{
			panel.EnableClose = value;
		}

		internal static void SetEnableStateChange(TaskPanel panel, bool value)
		{
			panel.EnableStateChange = value;
		}

		internal static void SetVisible(Control control, bool value)
		{
			control.Visible = value;
		}

		internal static void AddCloseHandler(TaskPanel panel, EventHandler handler)
		{
			panel.Close += handler;
		}

		internal static void SetAutoScroll(ScrollableControl control, bool value)
		{
			control.AutoScroll = value;
		}

		internal static object GetTemplatesIcon()
		{
			return Dranefen.AutoDesigner.Properties.Resources.TemplatesIcon;
		}

		internal static object GetOutputIcon()
		{
			return Dranefen.AutoDesigner.Properties.Resources.OutputIcon;
		}

		internal static void SetAutoSize(Control control, bool value)
		{
			control.AutoSize = value;
		}

		internal static void SetLabelTabStop(System.Windows.Forms.Label label, bool value)
		{
			label.TabStop = value;
		}

		internal static void SetUseCompatibleTextRendering(LinkLabel label, bool value)
		{
			label.UseCompatibleTextRendering = value;
		}

		internal static object GetDesignerIcon()
		{
			return Dranefen.AutoDesigner.Properties.Resources.DesignerIcon;
		}

		internal static void SetSizeMode(PictureBox pictureBox, PictureBoxSizeMode mode)
		{
			pictureBox.SizeMode = mode;
		}

		internal static Color GetLightGray()
		{
			return Color.LightGray;
		}

		internal static void SetDefaultBorderColor(SimplePanel panel, Color color)
		{
			panel.DefaultBorderColor = color;
		}

		internal static void SetPanelImage(HostedPanel panel, Bitmap image)
		{
			panel.Image = image;
		}

		internal static void SetItemFont(TabbedPanelsHost host, Font font)
		{
			host.ItemFont = font;
		}

		internal static void SetSelectedPanel(PanelsHost host, HostedPanel panel)
		{
			host.SelectedPanel = panel;
		}

		/// <summary>
		/// Transparent has an alpha of 0, so it only shows the parent through when the control
		/// supports transparent back colours.
		/// </summary>
		internal static Color GetTransparent()
		{
			return Color.Transparent;
		}

		internal static void SetEnabled(Control control, bool value)
		{
			control.Enabled = value;
		}

		internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode mode)
		{
			control.AutoScaleMode = mode;
		}

		/// <summary>
		/// Returns the control's live child collection, so adding or removing through it changes
		/// the control immediately.
		/// </summary>
		internal static Control.ControlCollection GetControls(Control control)
		{
			return control.Controls;
		}

		internal static void AddHelpRequestedHandler(Control control, HelpEventHandler handler)
		{
			control.HelpRequested += handler;
		}

		/// <summary>
		/// Forces layout to run now, even if nothing is pending.
		/// </summary>
		internal static void PerformControlLayout(Control control)
		{
			control.PerformLayout();
		}

		/// <summary>
		/// Each call must follow a matching SuspendLayout on the same control; true also runs any
		/// layout requests queued while it was suspended.
		/// </summary>
		internal static void ResumeControlLayout(Control control, bool performLayout)
		{
			control.ResumeLayout(performLayout);
		}

		/// <summary>
		/// Must pair with an earlier BeginInit on the same component, so the component can apply
		/// its deferred property changes at this point.
		/// </summary>
		internal static void EndInitialization(System.ComponentModel.ISupportInitialize component)
		{
			component.EndInit();
		}

		/// <summary>
		/// Behaves the same as ResumeControlLayout; the two are interchangeable.
		/// </summary>
		internal static void ResumePanelLayout(Control control, bool performLayout)
		{
			control.ResumeLayout(performLayout);
		}

		internal static void AbortProcessor(AutoDesignerProcessor processor)
		{
			processor.Abort();
		}

		internal static ListView.ListViewItemCollection GetListItems(ListView listView)
		{
			return listView.Items;
		}

		internal static int GetPageCount(PagesContainer pages)
		{
			return pages.Count;
		}

		internal static ListViewGroupCollection GetListGroups(ListView listView)
		{
			return listView.Groups;
		}

		internal static void ClearGroups(ListViewGroupCollection groups)
		{
			groups.Clear();
		}

		internal static void ClearEditors(Dictionary<Layer, ItemConfigurationEditor> editors)
		{
			editors.Clear();
		}

		internal static object GetPageLayers(Page page)
		{
			return page.Layers;
		}

		internal static void SetSurfacePage(WorkingSurface surface, Page page)
		{
			surface.Page = page;
		}

		/// <summary>
		/// After Reset the enumerator sits before the first element, so MoveNext must be called
		/// before Current is read. Some enumerators throw NotSupportedException here.
		/// </summary>
		internal static void ResetEnumerator(System.Collections.IEnumerator enumerator)
		{
			enumerator.Reset();
		}

		internal static bool IsLayerConfigurable(Layer layer)
		{
			return layer.Configurable;
		}

		internal static object GetLayerConfiguration(Layer layer)
		{
			return layer.Configuration;
		}

		internal static object GetLayerMetaData(Layer layer)
		{
			return layer.MetaData;
		}

		/// <summary>
		/// True for null and for "" only; a string of spaces such as " " returns false.
		/// </summary>
		internal static bool IsNullOrEmpty(string text)
		{
			return string.IsNullOrEmpty(text);
		}

		/// <summary>
		/// Returns the zero-based index at which the group was added; the first group added to an
		/// empty collection returns 0.
		/// </summary>
		internal static int AddGroup(ListViewGroupCollection groups, ListViewGroup group)
		{
			return groups.Add(group);
		}

		internal static void SetItemGroup(ListViewItem item, ListViewGroup group)
		{
			item.Group = group;
		}

		internal static void SetItemChecked(ListViewItem item, bool value)
		{
			item.Checked = value;
		}

		internal static object GetPageTitle(Page page)
		{
			return page.Title;
		}

		/// <summary>
		/// The returned collection is live and follows later selection changes instead of being a
		/// snapshot.
		/// </summary>
		internal static ListView.SelectedListViewItemCollection GetSelectedItems(ListView listView)
		{
			return listView.SelectedItems;
		}

		internal static object GetItemTag(ListViewItem item)
		{
			return item.Tag;
		}

		internal static bool RestoreLayerCheckpoint(Layer layer)
		{
			return layer.RestoreCheckpointConfiguration();
		}

		internal static Rectangle GetBounds(Control control)
		{
			return control.Bounds;
		}

		internal static Rectangle GetDisplayRectangle(Control control)
		{
			return control.DisplayRectangle;
		}

		internal static void SetHeight(Control control, int height)
		{
			control.Height = height;
		}

		internal static object GetMetaCategory(LayerMeta meta)
		{
			return meta.Category;
		}

		internal static object GetTemplateGlobalParameters(AutoDesignerPluginBase plugin)
		{
			return plugin.TemplateGlobalParameters;
		}

		/// <summary>
		/// string.Format with two arguments, for example "{0} of {1}" with 3 and 10 gives "3 of
		/// 10". A placeholder such as {2} throws FormatException.
		/// </summary>
		internal static string FormatText(string format, object arg0, object arg1)
		{
			return string.Format(format, arg0, arg1);
		}

		internal static void SetTabVisible(HostedPanel panel, bool value)
		{
			panel.TabVisible = value;
		}

		internal static void AddSettingChangedHandler(SynchronizedSettingsControl control, EventHandler handler)
		{
			control.SettingChanged += handler;
		}

		internal static object GenerateEditorItem(ItemConfigurationEditor editor)
		{
			return editor.GenerateItem();
		}

		internal static void SuspendSettingsEvents(SynchronizedSettingsControl control)
		{
			control.SuspendEvents();
		}

		internal static void ResumeSettingsEvents(SynchronizedSettingsControl control)
		{
			control.ResumeEvents();
		}

		internal static int GetCachingTimeThreshold(AutoDesignerConfiguration configuration)
		{
			return configuration.CachingTimeThreshold;
		}

		internal static void AddProcessStartedHandler(AutoDesignerProcessor processor, EventHandler handler)
		{
			processor.ProcessStarted += handler;
		}

		/// <summary>
		/// If path2 is rooted, path1 is dropped. Otherwise a separator is inserted when needed, so
		/// "out" and "page1.jpg" give "out\page1.jpg" on Windows.
		/// </summary>
		internal static string CombinePath(string path1, string path2)
		{
			return Path.Combine(path1, path2);
		}

		/// <summary>
		/// Three-argument overload; the placeholders {0} to {2} map to arg0 to arg2 in order.
		/// </summary>
		internal static string FormatText(string format, object arg0, object arg1, object arg2)
		{
			return string.Format(format, arg0, arg1, arg2);
		}

		internal static object GetPictureBoxImage(AdvancedPictureBox pictureBox)
		{
			return pictureBox.Image;
		}

		/// <summary>
		/// Returns while still holding the monitor, so the same thread must later call Monitor.Exit
		/// on the same object. Another thread calling this blocks until then.
		/// </summary>
		internal static void EnterLock(object lockObject)
		{
			Monitor.Enter(lockObject);
		}

		/// <summary>
		/// After this call the image must not be drawn or saved; whoever calls it is taking over
		/// ownership of the bitmap.
		/// </summary>
		internal static void DisposeImage(System.Drawing.Image image)
		{
			image.Dispose();
		}

		internal static object GetAutoDesignerPlugins()
		{
			return PluginsManager.AutoDesignerPlugins;
		}

		internal static Guid GetStatePluginGuid(TemplateUserState state)
		{
			return state.PluginGuid;
		}

		internal static object GetController(BaseControllers controllers, Guid guid)
		{
			return controllers[guid];
		}

		internal static object GetStatePluginParams(TemplateUserState state)
		{
			return state.PluginParams;
		}

		internal static void LoadEditorSettings(TemplateSettingsEditor editor, PluginParameters parameters)
		{
			editor.LoadSettings(parameters);
		}

		internal static object GetControllerInstance(AutoDesignerPluginController controller)
		{
			return controller.Instance;
		}

		internal static void SetFileFilter(FileDialog dialog, string filter)
		{
			dialog.Filter = filter;
		}

		/// <summary>
		/// Modal: the call blocks until the user closes the dialog and returns how it was closed,
		/// for example OK or Cancel.
		/// </summary>
		internal static DialogResult ShowCommonDialog(CommonDialog dialog)
		{
			return dialog.ShowDialog();
		}

		internal static string GetFileName(FileDialog dialog)
		{
			return dialog.FileName;
		}

		internal static Cursor GetWaitCursor()
		{
			return Cursors.WaitCursor;
		}

		internal static string GetExceptionMessage(Exception exception)
		{
			return exception.Message;
		}

		internal static DialogResultType ShowMessage(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, Control owner)
		{
			return MsgBox.Show(message, title, buttons, icon, owner);
		}

		internal static Cursor GetDefaultCursor()
		{
			return Cursors.Default;
		}

		/// <summary>
		/// Returns false, rather than throwing, for null, malformed paths, directories or files the
		/// process may not read.
		/// </summary>
		internal static bool FileExists(string path)
		{
			return File.Exists(path);
		}

		internal static object GetPanelHost(BaseApplicationPanel panel)
		{
			return panel.Host;
		}

		/// <summary>
		/// Zero when nothing is selected.
		/// </summary>
		internal static int GetSelectedCount(ListView.SelectedListViewItemCollection items)
		{
			return items.Count;
		}

		internal static void SetDisposeOnFinish(ImageRequestEventArgs args, bool value)
		{
			args.DisposeOnFinish = value;
		}

		internal static int GetRenderedPageCount(Dictionary<Page, Bitmap> renderedPages)
		{
			// Counts dictionary entries, so each page is counted once however often its bitmap was
			// replaced.
			return renderedPages.Count;
		}

		internal static ImageFormat GetJpegFormat()
		{
			return ImageFormat.Jpeg;
		}

		internal static int GetItemCount(ListView.ListViewItemCollection items)
		{
			return items.Count;
		}

		internal static void SetDialogExtendedConfiguration(SaveImageDialog dialog, Control control)
		{
			dialog.SetExtendedConfiguration(control);
		}

		internal static PageSelectionOptions GetSelectedPages(OutputConfigUserControl control)
		{
			return control.SelectedPages;
		}

		internal static object GetPagesEnumerator(PagesContainer pages)
		{
			// Returned as object. Callers cast it to IEnumerator and move it before passing it to
			// GetCurrent or ResetEnumerator.
			return pages.GetEnumerator();
		}

		internal static string GetSelectedPath(FolderBrowserDialog dialog)
		{
			return dialog.SelectedPath;
		}

		internal static object GetFormatExtension(ImageFormat format)
		{
			return ImagingHelpers.GetImageFormatExtension(format);
		}

		internal static void SaveEditorImage(ImageEditor editor, string fileName, ImageFormat format, EncoderParameters parameters)
		{
			editor.SaveImage(fileName, format, parameters);
		}

		/// <summary>
		/// The returned folder path already ends with a directory separator, so CombinePath adds no
		/// second one.
		/// </summary>
		internal static string GetTempPath()
		{
			return Path.GetTempPath();
		}

		/// <summary>
		/// Valid only after MoveNext has returned true; before the first move or after the end the
		/// result is undefined or throws.
		/// </summary>
		internal static object GetCurrent(System.Collections.IEnumerator enumerator)
		{
			return enumerator.Current;
		}

		internal static int GetPageIndex(PagesContainer pages, Page page)
		{
			return pages.IndexOf(page);
		}

		internal static bool UploadToFlickr(PhotoUploadDetails[] photos, Control owner)
		{
			return FlickrPanel.UploadPhotos(photos, owner);
		}

		/// <summary>
		/// Single-argument overload; only {0} may appear in the format string.
		/// </summary>
		internal static string FormatText(string format, object arg0)
		{
			return string.Format(format, arg0);
		}

		internal static object GetUploadSourceImage(PhotoUploadDetails details)
		{
			return details.SourceImage;
		}

		/// <summary>
		/// Does not throw when the file is missing, but throws IOException if another process holds
		/// it open.
		/// </summary>
		internal static void DeleteFile(string path)
		{
			File.Delete(path);
		}

		/// <summary>
		/// Releases the component's resources; it must not be used afterwards.
		/// </summary>
		internal static void DisposeComponent(System.ComponentModel.Component component)
		{
			component.Dispose();
		}
	}
}
