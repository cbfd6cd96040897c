/*
 * Gives the AutoDesigner panel a set of static forwarding helpers. Each helper takes its arguments
 * typed as object, casts them to a concrete WinForms, collection, configuration, page, layer or
 * plugin type, and then reads a property, sets one or calls one method. The helpers hold no state
 * and need no call order, and any state they touch lives in the objects passed in. Every helper is
 * marked NoInlining, so the JIT keeps each one as a separate call. An argument of the wrong type
 * throws InvalidCastException at the cast, and a null argument that is then dereferenced throws
 * NullReferenceException.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Collections;
using System.Collections.Generic;

using LmokTOR2pqeNN6KKPP;
using jywCdXJ2VZH7VFVuJT;
using Dranefen;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Imaging;
using Dranefen.General;
using Dranefen.Showroom;
using Dranefen.PluginServices;
using Dranefen.PluginServices.AutoDesigner;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;


namespace Dranefen.AutoDesigner
{
	public partial class AutoDesignerPanel : BaseApplicationPanel
	{
		/// <summary>
		/// Math.Min returns NaN if either argument is NaN; for example, MinOf(0.5, 2.0) gives 0.5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double MinOf(double first, double second)
		{
			return Math.Min(first, second);
		}

		/// <summary>
		/// The result comes back as object, so callers must cast it back to the dialog's format
		/// type before using it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTargetFormat(object dialog)
		{
			return ((SaveImageDialog)dialog).TargetFormat;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParameters(object dialog)
		{
			return ((SaveImageDialog)dialog).Parameters;
		}

		/// <summary>
		/// Returns false once the enumerator has moved past the last element, so a loop ends on the
		/// first false; Current is valid only after a call that returned true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		/// <summary>
		/// An object that does not implement IDisposable fails the cast here with
		/// InvalidCastException rather than being skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// The files argument must be an actual string array; a List&lt;string&gt; or any other
		/// sequence fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SendImages(object files, object owner)
		{
			Dranefen.Global.Mail.ImageMailer.SendImages((string[])files, (Control)owner);
		}

		/// <summary>
		/// Forwards to a parameterless member of the item type and returns its result unchanged as
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemValue(object item)
		{
			return ((HTaWisk3xmkWdYDGwA)item).PxaxUUmLP();
		}

		/// <summary>
		/// ShowDialog blocks until the form closes and returns its DialogResult; the owner must
		/// implement IWin32Window, which every Control does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowDialogOwned(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		/// <summary>
		/// pageType arrives boxed and is unboxed to PageType, so a null here throws
		/// NullReferenceException before the plugin is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GenerateCustomPage(object plugin, object pageType)
		{
			return ((AutoDesignerPluginBase)plugin).GenerateCustomPage((PageType)pageType);
		}

		/// <summary>
		/// The collection is live, so Count reflects the selection at the moment of the call and is
		/// 0 when nothing is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndicesCount(object indices)
		{
			return ((ListView.SelectedIndexCollection)indices).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedIndices(object listView)
		{
			return ((ListView)listView).SelectedIndices;
		}

		/// <summary>
		/// Insert returns the item it inserted; an index equal to Count appends, and a larger index
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InsertListViewItem(object items, int index, object item)
		{
			return ((ListView.ListViewItemCollection)items).Insert(index, (ListViewItem)item);
		}

		/// <summary>
		/// The page comes before the index here, which is the reverse of the order used by
		/// InsertListViewItem.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertPageBefore(object pages, object page, int index)
		{
			((PagesContainer)pages).InsertPageBefore((Page)page, index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPageAt(object pages, int index)
		{
			return ((PagesContainer)pages)[index];
		}

		/// <summary>
		/// After Clear the list's Count is 0, so GetItemsCount returns 0 until items are added
		/// again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearItems(object items)
		{
			((List<HTaWisk3xmkWdYDGwA>)items).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetItemsCount(object items)
		{
			return ((List<HTaWisk3xmkWdYDGwA>)items).Count;
		}

		/// <summary>
		/// Indexes all items in display order, whereas GetSelectedItemAt indexes only the selected
		/// ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemAt(object items, int index)
		{
			return ((ListView.ListViewItemCollection)items)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetItem(object item)
		{
			((HTaWisk3xmkWdYDGwA)item).nq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignItemPage(object item, object page)
		{
			((HTaWisk3xmkWdYDGwA)item).rO72hy5UP((Page)page);
		}

		/// <summary>
		/// Index 0 here is the first selected item, which is not necessarily the first row of the
		/// list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItemAt(object items, int index)
		{
			return ((ListView.SelectedListViewItemCollection)items)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SwapPages(object pages, object first, object second)
		{
			((PagesContainer)pages).Swap((Page)first, (Page)second);
		}

		/// <summary>
		/// Changing Selected updates the owning ListView's SelectedIndices, which
		/// GetSelectedIndices and GetSelectedIndicesCount then report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemSelected(object item, bool selected)
		{
			((ListViewItem)item).Selected = selected;
		}

		/// <summary>
		/// A disabled ToolStripItem is drawn greyed out and does not respond to clicks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemEnabled(object item, bool enabled)
		{
			((ToolStripItem)item).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetFitPreviewToWindow(object configuration)
		{
			return ((AutoDesignerConfiguration)configuration).FitPreviewToWindow;
		}

		/// <summary>
		/// The fit type is passed as the enum itself, unlike the other helpers, which box their
		/// values as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFitOnResize(object pictureBox, AdvancedPictureBox.FitTypes fitType)
		{
			((AdvancedPictureBox)pictureBox).FitOnResize = fitType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetShowLayersBounds(object configuration)
		{
			return ((AutoDesignerConfiguration)configuration).ShowLayersBounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMenuItemChecked(object menuItem, bool isChecked)
		{
			((Dranefen.GUI.MenuItem)menuItem).Checked = isChecked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetUseScaledPreview(object configuration)
		{
			return ((AutoDesignerConfiguration)configuration).UseScaledPreview;
		}

		/// <summary>
		/// Only the primary screen is read, so on a machine with several monitors the other screens
		/// are not considered.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}

		/// <summary>
		/// WorkingArea excludes taskbars and docked toolbars, so it can be smaller than the
		/// screen's full bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetWorkingArea(object screen)
		{
			return ((Screen)screen).WorkingArea;
		}

		/// <summary>
		/// The enlarge flag is passed through unchanged to ImagingHelpers, which computes the
		/// factor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double CalculateScalingFactor(Size source, Size target, bool enlarge)
		{
			return ImagingHelpers.CalculateScalingFactor(source, target, enlarge);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDropInformation(object args)
		{
			return ((WorkingSurface.LayersDropEventArgs)args).DropInformation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void NotifyObjectDroppedOnLayer(object editor, object args)
		{
			((ItemConfigurationEditor)editor).ObjectDroppedOnLayer((DragEventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLayerConfiguration(object layer, object configuration)
		{
			((Layer)layer).Configuration = (ItemConfiguration)configuration;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetSelectedRatio(object control)
		{
			return ((OutputConfigUserControl)control).SelectedRatio;
		}

		/// <summary>
		/// Modifiers holds only the Shift, Control and Alt bits; for example, pressing Ctrl+S gives
		/// Control here and S from GetKeyCode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetModifiers(object args)
		{
			return ((KeyEventArgs)args).Modifiers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyCode(object args)
		{
			return ((KeyEventArgs)args).KeyCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AbortOperations(object panel)
		{
			((BaseApplicationPanel)panel).AbortAllOperations();
		}

		/// <summary>
		/// Control.Invoke runs the delegate on the thread that owns the control's handle and blocks
		/// the caller until it returns; the result is the delegate's return value, or null for a
		/// void delegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method, object arguments)
		{
			return ((Control)control).Invoke((Delegate)method, (object[])arguments);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLayerTitle(object meta)
		{
			return ((LayerMeta)meta).Title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPictureImage(object pictureBox, object image)
		{
			((AdvancedPictureBox)pictureBox).Image = (Bitmap)image;
		}

		/// <summary>
		/// InvokeRequired is true when the calling thread is not the one that created the control,
		/// which tells a caller whether it must go through InvokeOnControl.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetInvokeRequired(object control)
		{
			return ((Control)control).InvokeRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLayerIndex(object args)
		{
			return ((LayerProcessEventArgs)args).Index;
		}

		/// <summary>
		/// Counts a LayersContainer, whereas GetLayerListCount counts a plain List&lt;Layer&gt;;
		/// the two casts are not interchangeable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLayersCount(object layers)
		{
			return ((LayersContainer)layers).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessedPage(object args)
		{
			return ((LayerProcessEventArgs)args).Page;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCachedLayer(object args)
		{
			return ((CachedLayerEventArgs)args).Layer;
		}

		/// <summary>
		/// Passes the layer and scale straight to the renderer and returns its bool result
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckLayer(object renderer, object layer, double scale)
		{
			return ((Je8XdaDPgo4C22YTjo)renderer).rsBV8lmhK((Layer)layer, scale);
		}

		/// <summary>
		/// Passes the same layer and scale as CheckLayer, plus a TargetSurface to work on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcessLayer(object renderer, object layer, double scale, object surface)
		{
			((Je8XdaDPgo4C22YTjo)renderer).VlnrC3VIW((Layer)layer, scale, (TargetSurface)surface);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetInvalidateOnConfigurationChange(object page)
		{
			return ((Page)page).InvalidateOnConfigurationChange;
		}

		/// <summary>
		/// ToolStripItemCollection.Add returns the index at which the new item was placed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToolStripItem(object items, object item)
		{
			return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
		}

		/// <summary>
		/// The string == operator compares by value, so two equal strings in separate instances
		/// match and null equals only null; a non-string argument fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}

		/// <summary>
		/// Setting the effect decides the cursor the user sees and whether the drop is accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object args, DragDropEffects effect)
		{
			((DragEventArgs)args).Effect = effect;
		}

		/// <summary>
		/// The format is cast to string, so the string overload of GetDataPresent is the one that
		/// is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDataPresent(object data, object format)
		{
			return ((IDataObject)data).GetDataPresent((string)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListViewItemsEnumerator(object items)
		{
			return ((ListView.ListViewItemCollection)items).GetEnumerator();
		}

		/// <summary>
		/// Returns the location carried by the event arguments, whereas GetMousePosition reads the
		/// cursor's current screen position at the time of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMouseLocation(object args)
		{
			return ((ContextEventArgs)args).MouseLocation;
		}

		/// <summary>
		/// Tag accepts any object, including null, which clears the tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemTag(object item, object tag)
		{
			((ToolStripItem)item).Tag = tag;
		}

		/// <summary>
		/// Unlike AddToolStripItem, this places the item at a chosen index and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertToolStripItem(object items, int index, object item)
		{
			((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object item, bool visible)
		{
			((ToolStripItem)item).Visible = visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedLayer(object surface, object layer)
		{
			((WorkingSurface)surface).SelectedLayer = (Layer)layer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetShowImageTracker(object configuration)
		{
			return ((AutoDesignerConfiguration)configuration).ShowImageTracker;
		}

		/// <summary>
		/// The flag is written into the configuration object passed in, so every holder of that
		/// same instance sees the change through GetShowLayersBounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowLayersBounds(object configuration, bool show)
		{
			((AutoDesignerConfiguration)configuration).ShowLayersBounds = show;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLayerListCount(object layers)
		{
			return ((List<Layer>)layers).Count;
		}

		/// <summary>
		/// Control.MousePosition is in screen coordinates, not the client coordinates of any
		/// control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMousePosition()
		{
			return Control.MousePosition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHostedPanels(object host)
		{
			return ((PanelsHost)host).HostedPanels;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCategories(object controllers, object name)
		{
			return ((CategorizedPluginControllers)controllers).GetCategories((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadTemplates(object category, object folder, object extension)
		{
			((TemplateCategory)category).LoadTemplates((string)folder, (string)extension);
		}

		/// <summary>
		/// SetChildIndex changes the control's z-order within the collection; index 0 is drawn in
		/// front of its siblings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChildIndex(object controls, object control, int index)
		{
			((Control.ControlCollection)controls).SetChildIndex((Control)control, index);
		}

		/// <summary>
		/// Counts the entries in an ArrangedElementCollection, the collection type WinForms layout
		/// uses for arranged children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetElementsCount(object elements)
		{
			return ((ArrangedElementCollection)elements).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControllerValidated(object controller)
		{
			return ((BaseController)controller).Validated;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTemplatePlugin(object args)
		{
			return ((TemplateEventArgs)args).Plugin;
		}

		/// <summary>
		/// Returns whatever dialog the plugin creates, as object; showing it is left to the caller,
		/// for example through ShowDialogOwned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateSettingsDialog(object plugin)
		{
			return ((ParameterizedPluginBase)plugin).CreateSettingsDialog();
		}
	}
}
