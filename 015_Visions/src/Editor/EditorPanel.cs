/*
 * Holds small static methods that each cast their object-typed arguments to one concrete type and
 * make a single property read, property write, method call or event subscription on it. Type
 * errors therefore appear only at run time, as InvalidCastException, and a null target throws
 * NullReferenceException once a member is used on it. The methods share no state and need no
 * calling order among themselves. Each carries MethodImplOptions.NoInlining, so the JIT keeps it
 * as a separate call. They cover Windows Forms controls and dialogs, picture box selection and
 * zoom, filter and artwork processors with their thread counts and events, editor configuration
 * values, plugin metadata, string formatting and file operations.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using QAYfo81vqGdArnxcjT;
using Dranefen.GUI;
using Dranefen.Global;
using Dranefen.General.Imaging;
using Dranefen.Imaging;
using Dranefen.PluginsInterface;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Artwork;
using Dranefen.PluginServices.Filtering;
using Dranefen.General;
using Dranefen.General.Controls;
using Dranefen.Thumbnails;
using Environment=System.Environment;
using Thread=System.Threading.Thread;

namespace Dranefen.Editor {
	public sealed partial class EditorPanel : BaseApplicationPanel {
        /// <summary>
        /// Makes the control run its layout logic now, so positions and sizes are recalculated at
        /// once instead of at the next layout event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object e) {
            ((System.Windows.Forms.Control)e).PerformLayout();
        }
        /// <summary>
        /// Ends the initialization block of an ISupportInitialize component. It belongs after a
        /// BeginInit on the same object, and property changes deferred since that BeginInit are
        /// applied together here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialization(object e) {
            ((System.ComponentModel.ISupportInitialize)e).EndInit();
        }
        /// <summary>
        /// Calls the EventHandler directly, with h as sender and w as EventArgs. A null handler
        /// throws NullReferenceException, so a caller must check for subscribers first; a null w
        /// passes the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeEventHandler(object e, object h, object w) {
            ((System.EventHandler)e)(h, (System.EventArgs)w);
        }
        /// <summary>
        /// IsDisposed can still be read after the control is disposed, so this check can guard
        /// later calls on a control that may already be gone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsControlDisposed(object e) {
            return ((System.Windows.Forms.Control)e).IsDisposed;
        }
        /// <summary>
        /// Compares by value with the string == operator, which handles null: two nulls are equal,
        /// but null and "" are not. A non-string argument throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object e, object h) {
            return (string)e == (string)h;
        }
        /// <summary>
        /// Reads the Name carried by a ParameterChangedEventArgs and returns it as object, so it
        /// can go straight into AreStringsEqual.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChangedParameterName(object e) {
            return ((Dranefen.General.ParameterChangedEventArgs)e).Name;
        }
        /// <summary>
        /// Reads the thread count from the global configuration. The two setters below write such a
        /// count into the filter processor and the artwork processor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetConfiguredTotalThreads(object e) {
            return ((GlobalConfiguration)e).TotalThreads;
        }
        /// <summary>
        /// Passes the int through unchanged, so any range check on the thread count, for zero or
        /// negative values, is left to FilterProcessor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterProcessorTotalThreads(object e, int h) {
            ((Dranefen.PluginServices.Filtering.FilterProcessor)e).TotalThreads = h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetArtworkProcessorTotalThreads(object e, int h) {
            ((Dranefen.PluginServices.Artwork.ArtworkProcessor)e).TotalThreads = h;
        }
        /// <summary>
        /// Delegate.Combine returns the other delegate when one side is null and null when both
        /// are. It throws ArgumentException when the two delegate types differ. The caller must
        /// cast the result back to its delegate type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object e, object h) {
            return System.Delegate.Combine((System.Delegate)e, (System.Delegate)h);
        }
        /// <summary>
        /// The getter here, with SetPictureBoxSelectionType and GetConfiguredSelectionType, lets a
        /// caller copy the configured selection mode onto the picture box, or compare the two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static AdvancedPictureBox.SelectionTypes GetPictureBoxSelectionType(object e) {
            return ((Dranefen.GUI.AdvancedPictureBox)e).SelectionType;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxSelectionType(object e, AdvancedPictureBox.SelectionTypes h) {
            ((Dranefen.GUI.AdvancedPictureBox)e).SelectionType = h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowSelectionTransform(object e, bool h) {
            ((Dranefen.GUI.AdvancedPictureBox)e).AllowSelectionTransform = h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetPictureBoxZoom(object e) {
            return ((Dranefen.GUI.AdvancedPictureBox)e).Zoom;
        }
        /// <summary>
        /// KeyCode holds only the key, without the Shift, Ctrl or Alt modifier bits, so comparing
        /// it with a Keys value ignores modifiers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Keys GetPressedKeyCode(object e) {
            return ((System.Windows.Forms.KeyEventArgs)e).KeyCode;
        }
        /// <summary>
        /// Subscribes with +=. Calling this twice with the same handler adds it twice, and it then
        /// runs twice per event. h must be an EventHandler, or the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFilterInitializingHandler(object e, object h) {
            ((Dranefen.PluginServices.Filtering.FilterProcessor)e).FilterInitializing += (System.EventHandler)h;
        }
        /// <summary>
        /// Along with AddArtworkAbortedHandler below, this lets a caller observe both the finished
        /// and the aborted outcome of an artwork run on one processor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddArtworkFinishedHandler(object e, object h) {
            ((Dranefen.PluginServices.Artwork.ArtworkProcessor)e).ArtworkFinished += (System.EventHandler)h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddArtworkAbortedHandler(object e, object h) {
            ((Dranefen.PluginServices.Artwork.ArtworkProcessor)e).ArtworkAborted += (System.EventHandler)h;
        }
        /// <summary>
        /// Reads the configured selection type, which has the same enum type that
        /// SetPictureBoxSelectionType accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static AdvancedPictureBox.SelectionTypes GetConfiguredSelectionType(object e) {
            return ((EditorConfiguration)e).SelectionType;
        }
        /// <summary>
        /// The aspect height and fixed width are separate ints. A caller building a Size for
        /// SetSelectionFixedSize combines values like these, e.g. width 640 and height 480 give new
        /// Size(640, 480).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetConfiguredSelectionAspectHeight(object e) {
            return ((EditorConfiguration)e).SelectionAspectHeight;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetConfiguredSelectionFixedWidth(object e) {
            return ((EditorConfiguration)e).SelectionFixedWidth;
        }
        /// <summary>
        /// Size is a value type, so the picture box receives a copy. Changing the caller's Size
        /// variable afterwards does not change the box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionFixedSize(object e, Size h) {
            ((Dranefen.GUI.AdvancedPictureBox)e).SelectionFixedSize = h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxShowImageTracker(object e, bool h) {
            ((Dranefen.GUI.AdvancedPictureBox)e).ShowImageTracker = h;
        }
        /// <summary>
        /// Returns the configured histogram flag as bool. With SetMenuItemChecked, a caller can
        /// mirror a flag like this one as a menu check mark.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetConfiguredShowImageHistogram(object e) {
            return ((EditorConfiguration)e).ShowImageHistogram;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMenuItemChecked(object e, bool h) {
            ((Dranefen.GUI.MenuItem)e).Checked = h;
        }

        /// <summary>
        /// Returns the picture box image as object, so it can go to GetImageSize, GetImageWidth or
        /// DisposeImage without another cast at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPictureBoxImage(object e) {
            return ((Dranefen.GUI.AdvancedPictureBox)e).Image;
        }
        /// <summary>
        /// Monitor.Enter blocks until this thread holds the lock on e and can be re-entered by the
        /// same thread. Each Enter must be balanced by Monitor.Exit on that thread, usually in a
        /// finally block, or other threads wait forever. A null e throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnterMonitor(object e) {
            System.Threading.Monitor.Enter(e);
        }
        /// <summary>
        /// Dispose releases the image's GDI+ resources. After that, reading members such as Width
        /// throws ArgumentException, so any control still showing the image must be given another
        /// one first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeImage(object e) {
            ((System.Drawing.Image)e).Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetConfiguredEnableWarnings(object e) {
            return ((EditorConfiguration)e).EnableWarnings;
        }
        /// <summary>
        /// Reads the panel's Host. GetApplicationHost further down reads the same property with the
        /// same cast, so both return the same value for the same panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPanelHost(object e) {
            return ((Dranefen.General.BaseApplicationPanel)e).Host;
        }
        /// <summary>
        /// Shows the form modally with h as owner and blocks until it closes. h must implement
        /// IWin32Window or be null; with null, the active window becomes the owner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowFormDialog(object e, object h) {
            return ((System.Windows.Forms.Form)e).ShowDialog((System.Windows.Forms.IWin32Window)h);
        }
        /// <summary>
        /// File.Exists returns false instead of throwing for null, empty or malformed paths and
        /// when access is denied. A false result therefore does not prove the file is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DoesFileExist(object e) {
            return System.IO.File.Exists((string)e);
        }
        /// <summary>
        /// Forwards two strings, the buttons, the icon and an owner control to MsgBox.Show in that
        /// order. The result is the library's DialogResultType, not the Windows Forms DialogResult.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResultType ShowMessageBox(object e, object h, MessageBoxButtons w, MessageBoxIcon x, object y) {
            return Dranefen.GUI.MsgBox.Show((string)e, (string)h, w, x, (System.Windows.Forms.Control)y);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object e) {
            return ((System.Windows.Forms.Control)e).Width;
        }
        /// <summary>
        /// Image Width and Height are in pixels. Compared with GetControlWidth and
        /// GetControlHeight, they give a fit factor: a 4000 by 3000 image in an 800 by 600 control
        /// gives min(800/4000, 600/3000) = 0.2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(object e) {
            return ((System.Drawing.Image)e).Height;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object e) {
            return ((System.Windows.Forms.Control)e).Height;
        }
        /// <summary>
        /// Brushes.Transparent is a shared system brush. Disposing it throws ArgumentException, so
        /// callers must not dispose the returned object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTransparentBrush() {
            return System.Drawing.Brushes.Transparent;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(object e) {
            return ((System.Drawing.Image)e).Width;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetArtworkPlugins() {
            return PluginsManager.ArtworkPlugins;
        }
        /// <summary>
        /// Calls DFHrc87qT on e with a CategorizedPluginControllers, a string, a Bitmap and a bool,
        /// in that order. A wrong type throws InvalidCastException, while null passes the reference
        /// casts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadPluginControllers(object e, object h, object w, object x, Boolean y) {
            ((QAYfo81vqGdArnxcjT.LQey1kXwGGgMkluNic)e).DFHrc87qT((CategorizedPluginControllers)h, (string)w, (Bitmap)x, y);
        }
        /// <summary>
        /// CommonDialog.ShowDialog returns DialogResult.OK when the user confirms and
        /// DialogResult.Cancel otherwise. Here no owner window is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowCommonDialog(object e) {
            return ((System.Windows.Forms.CommonDialog)e).ShowDialog();
        }
        /// <summary>
        /// Returns true for null and for a zero-length string. A string of spaces counts as not
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsStringNullOrEmpty(object e) {
            return string.IsNullOrEmpty((string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetImagesFormatTitle(object e) {
            return Dranefen.General.Imaging.Extensions.GetSupportedImagesFormatTitle((string)e);
        }
        /// <summary>
        /// The cursor applies to this control and to children that have no cursor of their own. To
        /// undo a wait cursor, assign the earlier cursor back the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object e, object h) {
            ((System.Windows.Forms.Control)e).Cursor = (System.Windows.Forms.Cursor)h;
        }
        /// <summary>
        /// AutoValidate decides whether the container validates when focus changes. For example,
        /// AutoValidate.Disable stops implicit validation, so Validating does not fire on focus
        /// changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoValidate(object e, AutoValidate h) {
            ((System.Windows.Forms.ContainerControl)e).AutoValidate = h;
        }
        /// <summary>
        /// This getter and the next return the dialog's Result as object, and the caller casts it
        /// to the type it expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetApplyFilterDialogResult(object e) {
            return ((ApplyFilterDialog)e).Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetApplyArtworkDialogResult(object e) {
            return ((ApplyArtworkDialog)e).Result;
        }
        /// <summary>
        /// A caller can bracket a reset by calling SuspendSettingsEvents, ResetSettingsControl and
        /// then ResumeSettingsEvents, in that order, so the reset runs between the suspend and the
        /// resume.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendSettingsEvents(object e) {
            ((SynchronizedSettingsControl)e).SuspendEvents();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetSettingsControl(object e) {
            ((SynchronizedSettingsControl)e).ResetSettings();
        }
        /// <summary>
        /// Passes the bool straight to ResumeEvents, and SynchronizedSettingsControl alone decides
        /// what it means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeSettingsEvents(object e, bool h) {
            ((Dranefen.General.Controls.SynchronizedSettingsControl)e).ResumeEvents(h);
        }
        /// <summary>
        /// Aborts the filter processor. GetFilterState reads its ProcessStates, for example to
        /// check the state before or after the abort.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AbortFilterProcessor(object e) {
            ((FilterProcessor)e).Abort();
        }
        /// <summary>
        /// Cursors.WaitCursor and Cursors.AppStarting are shared static instances. They must not be
        /// disposed, and SetControlCursor can apply either one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor() {
            return Cursors.WaitCursor;
        }
        /// <summary>
        /// Takes integer rectangles, while GetSelectionRectangles returns RectangleF, so a caller
        /// must convert them. For example, Rectangle.Round turns an X of 10.6f into 11. The array
        /// is passed by reference, so later changes to it are visible on both sides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ProcessSelectionRectangles(object e, object h, Rectangle[] w, object x) {
            ((anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5)e).AS1BsvD7N((Bitmap)h, w, (string)x);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DeselectPictureBox(object e) {
            ((Dranefen.GUI.AdvancedPictureBox)e).Deselect();
        }
        /// <summary>
        /// Returns width and height together as one Size value, read in a single call instead of
        /// two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Size GetImageSize(object e) {
            return ((System.Drawing.Image)e).Size;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static t1VNqqYQgGD5wolcGl.R4fET7d2rO51ECGUnD GetSelectionProcessorResult(object e) {
            return ((anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5)e).whALlqbw2();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsToolStripItemEnabled(object e) {
            return ((System.Windows.Forms.ToolStripItem)e).Enabled;
        }
        /// <summary>
        /// This and GetArtworkState both return ProcessStates, so filter and artwork states can be
        /// tested against the same enum values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ProcessStates GetFilterState(object e) {
            return ((Dranefen.PluginServices.Filtering.FilterProcessor)e).FilterState;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunHelperAction(object e) {
            ((d.CjPgTDcvBBUtPCUDgI)e).T5ftMc7e5();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunSelectionProcessorFirstAction(object e) {
            ((anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5)e).KB7igl87K();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunSelectionProcessorSecondAction(object e) {
            ((anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5)e).sHBIN9exJ();
        }
        /// <summary>
        /// Returns the platform line terminator. Callers can use it to join lines of message text
        /// built with the Format methods here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNewLine() {
            return System.Environment.NewLine;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetApplicationHost(object e) {
            return ((Dranefen.General.BaseApplicationPanel)e).Host;
        }
        /// <summary>
        /// With a single argument, the format string may refer only to {0}. Any higher index such
        /// as {1} throws FormatException, and a null h formats as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatWithOneArgument(object e, object h) {
            return string.Format((string)e, h);
        }
        /// <summary>
        /// The cast accepts only Bitmap or null. Any other Image subclass, such as Metafile, throws
        /// InvalidCastException before the picture box is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxImage(object e, object h) {
            ((Dranefen.GUI.AdvancedPictureBox)e).Image = (Bitmap)h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdatePictureBoxImageTracker(object e) {
            ((Dranefen.GUI.AdvancedPictureBox)e).UpdateImageTracker();
        }
        /// <summary>
        /// DateTime.Now is local time, so two readings taken across a daylight saving change can
        /// differ by an extra hour. The result fits CheckPluginSelectorTime, which takes a
        /// DateTime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetCurrentDateTime() {
            return System.DateTime.Now;
        }
        /// <summary>
        /// Returns the host's selected panel. Comparing it with a panel reference tells whether
        /// that panel is the selected one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedPanel(object e) {
            return ((Dranefen.GUI.PanelsHost)e).SelectedPanel;
        }
        /// <summary>
        /// Calls Gv3DrWZsT with the DateTime and returns its bool unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckPluginSelectorTime(object e, DateTime h) {
            return ((QAYfo81vqGdArnxcjT.LQey1kXwGGgMkluNic)e).Gv3DrWZsT(h);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPluginSelectorBitmap(object e, object h) {
            ((QAYfo81vqGdArnxcjT.LQey1kXwGGgMkluNic)e).N10iBJs12((Bitmap)h);
        }
        /// <summary>
        /// ControlCollection.Clear removes the child controls but does not dispose them. The caller
        /// stays responsible for disposing removed controls it no longer needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearControls(object e) {
            ((System.Windows.Forms.Control.ControlCollection)e).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperValue(object e) {
            return ((tnDR4WgO3gCKoqZISo.SaGAOOvBJc0UXa3Zgq)e).DFHrc87qT();
        }
        /// <summary>
        /// Description, WebSite and Title are read from PluginBase and returned as object, so they
        /// can go directly into the argument array of FormatWithArguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPluginDescription(object e) {
            return ((Dranefen.PluginsInterface.PluginBase)e).Description;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPluginWebSite(object e) {
            return ((Dranefen.PluginsInterface.PluginBase)e).WebSite;
        }
        /// <summary>
        /// The array supplies the values for {0}, {1} and so on. For example, "{0} ({1})" with {
        /// "Blur", "1.2" } gives "Blur (1.2)". An index past the end of the array throws
        /// FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatWithArguments(object e, object h) {
            return String.Format((string)e, (object[])h);
        }
        /// <summary>
        /// Passes the two strings to UpdateExtraDetails in the order they arrive, so swapping the
        /// arguments at the call site swaps them here too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdateHostExtraDetails(object e, object h, object w) {
            ((Dranefen.General.IApplicationHost)e).UpdateExtraDetails((string)h, (string)w);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxAllowSelection(object e, bool h) {
            ((Dranefen.GUI.AdvancedPictureBox)e).AllowSelection = h;
        }
        /// <summary>
        /// MakeEmpty leaves the Region object valid but with no interior. It can be unioned with
        /// new areas afterwards and still needs disposing when done.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MakeRegionEmpty(object e) {
            ((System.Drawing.Region)e).MakeEmpty();
        }
        /// <summary>
        /// Setting Height resizes the control, which can raise Resize and start layout in the
        /// control and its parent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object e, int h) {
            ((System.Windows.Forms.Control)e).Height = h;
        }
        /// <summary>
        /// CanResetSettings and IsSettingsNeutral below only read state. A caller can check them
        /// before ResetSettingsControl, e.g. to enable a reset command only when a reset is
        /// possible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CanResetSettingsControl(object e) {
            return ((Dranefen.General.Controls.SynchronizedSettingsControl)e).CanResetSettings;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPluginTitle(object e) {
            return ((Dranefen.PluginsInterface.PluginBase)e).Title;
        }
        /// <summary>
        /// Control.Invoke runs the delegate synchronously on the thread that owns the control's
        /// handle and returns its result. It blocks the caller, deadlocks if that UI thread is
        /// waiting on the caller, and throws InvalidOperationException when no handle exists yet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeOnControl(object e, object h, object w) {
            return ((System.Windows.Forms.Control)e).Invoke((Delegate)h, (object[])w);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSettingsControlNeutral(object e) {
            return ((Dranefen.General.Controls.SynchronizedSettingsControl)e).IsSettingsNeutral;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ProcessStates GetArtworkState(object e) {
            return ((Dranefen.PluginServices.Artwork.ArtworkProcessor)e).State;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AbortArtworkProcessor(object e) {
            ((ArtworkProcessor)e).Abort();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RectangleF[] GetSelectionRectangles(object e) {
            return ((Dranefen.GUI.AdvancedPictureBox)e).SelectionRectangles;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadFilterImage(object e, object h) {
            ((FilterProcessor)e).LoadImage((Bitmap)h);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadArtworkImage(object e, object h) {
            ((Dranefen.PluginServices.Artwork.ArtworkProcessor)e).LoadImage((Bitmap)h);
        }
        /// <summary>
        /// BeginInvoke queues the delegate on the UI thread and returns an IAsyncResult at once.
        /// Passing that result to EndInvoke yields the return value or rethrows the delegate's
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BeginInvokeOnControl(object e, object h, object w) {
            return ((System.Windows.Forms.Control)e).BeginInvoke((Delegate)h, (object[])w);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressValue(object e, int h) {
            ((Dranefen.GUI.ProgressBar)e).Value = h;
        }
        /// <summary>
        /// InvokeRequired is true on any thread other than the one that created the handle. A
        /// caller tests it and then uses InvokeOnControl or BeginInvokeOnControl to run UI updates
        /// on the right thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsInvokeRequired(object e) {
            return ((System.Windows.Forms.Control)e).InvokeRequired;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetArtworkBitmap(object e) {
            return ((ArtworkProcessor)e).Bitmap;
        }
        /// <summary>
        /// ProgressPercents is a float, while SetProgressValue takes an int, so a caller must
        /// convert it. For example, (int)42.7f gives 42, while Math.Round gives 43.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetProgressPercents(object e) {
            return ((Dranefen.PluginServices.Filtering.ProgressEventArgs)e).ProgressPercents;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAppStartingCursor() {
            return System.Windows.Forms.Cursors.AppStarting;
        }
        /// <summary>
        /// Calls veT6ET4PV and returns a RotateFlipType, which Image.RotateFlip accepts. For
        /// example, Rotate90FlipNone turns an 800 by 600 image into 600 by 800.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RotateFlipType GetRotateFlipType(object e) {
            return ((WFarM1WkX4pItqwU6G.l3TLNHb5tkWVgJHtYt)e).veT6ET4PV();
        }
        /// <summary>
        /// Passes the image and a ThumbnailAttributes to ThumbnailCreator.FromImage and returns its
        /// result as object for the caller to cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateThumbnail(object e, object h) {
            return Dranefen.Thumbnails.ThumbnailCreator.FromImage((System.Drawing.Image)e, (Dranefen.Thumbnails.ThumbnailAttributes)h);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperFirstValue(object e) {
            return ((RKvTO1Q9TJZ2PBs1Il.vSU3v3eoJ2SAA2LUl1)e).kdcj09JQa();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHelperSecondValue(object e) {
            return ((RKvTO1Q9TJZ2PBs1Il.vSU3v3eoJ2SAA2LUl1)e).jMarVPnkD();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsPictureBoxSelectionEmpty(object e) {
            return ((Dranefen.GUI.AdvancedPictureBox)e).IsSelectionEmpty;
        }
        /// <summary>
        /// Turns a RuntimeTypeHandle into a Type, for example for IsDataPresent, which needs a Type
        /// to test drag data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromRuntimeHandle(System.RuntimeTypeHandle e) {
            return System.Type.GetTypeFromHandle(e);
        }
        /// <summary>
        /// Effect tells the drag source what a drop would do. DragDropEffects.None shows the
        /// no-drop cursor and blocks the drop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDragEffect(object e, DragDropEffects h) {
            ((System.Windows.Forms.DragEventArgs)e).Effect = h;
        }
        /// <summary>
        /// GetDataPresent(Type) is true when the dragged data can be retrieved in the format named
        /// by that type's full name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDataPresent(object e, System.Type h) {
            return ((System.Windows.Forms.IDataObject)e).GetDataPresent(h);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGraphicImagesCount(object e) {
            return ((Dranefen.GUI.GraphicImagesList)e).Count;
        }
        /// <summary>
        /// Reads a menu item's check state. With SetConfiguredShowImageTracker, a caller can store
        /// that state back into the editor configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsToolStripMenuItemChecked(object e) {
            return ((System.Windows.Forms.ToolStripMenuItem)e).Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetConfiguredShowImageTracker(object e, bool h) {
            ((EditorConfiguration)e).ShowImageTracker = h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MergeExifWithImage(object e, object h) {
            Dranefen.Imaging.ExifEditor.MergeExifWithImage((Bitmap)e, (Bitmap)h);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatWithTwoArguments(object e, object h, object w) {
            return string.Format((string)e, h, w);
        }
        /// <summary>
        /// The SaveImageDialog accessors from here through GetDialogSaveAs set and read the save-as
        /// path, the flag that shows the save-as option, and the chosen target format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDialogShowSaveAs(object e, bool h) {
            ((Dranefen.Global.SaveImageDialog)e).ShowSaveAs = h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDialogSaveAs(object e, object h) {
            ((Dranefen.Global.SaveImageDialog)e).SaveAs = (string)h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDialogTargetFormat(object e) {
            return ((Dranefen.Global.SaveImageDialog)e).TargetFormat;
        }
        /// <summary>
        /// ImageFormat equality is decided by its Guid, so comparing Guid values such as
        /// ImageFormat.Jpeg.Guid identifies a format even when the ImageFormat instances differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetImageFormatExtension(object e) {
            return Dranefen.Imaging.ImagingHelpers.GetImageFormatExtension((System.Drawing.Imaging.ImageFormat)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Guid GetImageFormatGuid(object e) {
            return ((System.Drawing.Imaging.ImageFormat)e).Guid;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDialogSaveAs(object e) {
            return ((Dranefen.Global.SaveImageDialog)e).SaveAs;
        }
        /// <summary>
        /// Disposing the ImageEditor releases what it holds. After this, the editor object must not
        /// be used again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeImageEditor(object e) {
            ((Dranefen.Imaging.ImageEditor)e).Dispose();
        }
        /// <summary>
        /// File.Move throws IOException when the destination exists, FileNotFoundException when the
        /// source is missing, and ArgumentException for empty paths. Moving across volumes copies
        /// and then deletes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MoveFile(object e, object h) {
            System.IO.File.Move((string)e, (string)h);
        }
    }
}
