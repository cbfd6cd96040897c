/*
 * Static forwarding helpers for the showroom user control. Each helper takes its inputs typed as
 * object and casts them to a concrete showroom, GUI or Windows Forms type. It then reads one
 * property, sets one, or calls one method on that value and returns the result unchanged. No
 * helper keeps state or validates input, so a value of the wrong type throws InvalidCastException
 * at the cast. Every helper is marked NoInlining, so the runtime keeps it as its own call instead
 * of merging it into the caller.
 */
using System;
using System.Windows.Forms;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Showroom.Properties;

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment : UserControl
	{
        /// <summary>
        /// The parameter is object, so callers can pass any reference; only a TrackBarBase or a
        /// subclass survives the cast, and a null argument fails when Maximum is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTrackBarMaximum(object trackBar)
        {
          return ((Dranefen.GUI.TrackBarBase)trackBar).Maximum;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetTourThumbnailsSize(object configuration)
        {
          return ((Dranefen.Showroom.ShowroomConfiguration)configuration).TourThumbnailsSize;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetThumbnailWidth(object board)
        {
          return ((Dranefen.Showroom.Board)board).ThumbnailWidth;
        }

        /// <summary>
        /// This is the only configuration helper that writes; the flag goes straight to the
        /// configuration with no comparison against the current value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAnimateThumbnailsSizeChange(object configuration, bool value)
        {
          ((Dranefen.Showroom.ShowroomConfiguration)configuration).AnimateThumbnailsSizeChange = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTourBoardInterval(object configuration)
        {
          return ((Dranefen.Showroom.ShowroomConfiguration)configuration).TourBoardInterval;
        }

        /// <summary>
        /// Focus is called on one board, while UnFocusBoards below acts on a whole BoardCollection
        /// at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FocusBoard(object board)
        {
          ((Dranefen.Showroom.Board)board).Focus();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UnFocusBoards(object boards)
        {
          ((Dranefen.Showroom.BoardCollection)boards).UnFocus();
        }

        /// <summary>
        /// Both objects are cast before the call, so a wrong control or menu type fails before any
        /// menu opens. The four floats are passed in order and unchanged, and only
        /// OpenControlContextMenu gives them meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OpenContextMenu(object control, object menu, float value1, float value2, float value3, float value4)
        {
          Dranefen.GUI.General.OpenControlContextMenu((System.Windows.Forms.Control)control, (System.Windows.Forms.ContextMenuStrip)menu, value1, value2, value3, value4);
        }

        /// <summary>
        /// The handler and the board are both cast before the call, so a mismatched pair fails at a
        /// cast and nothing runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HandleBoard(object handler, object board)
        {
          ((Dranefen.Showroom.vW8aFmrrmMSip9Me4aD.XM5PkHrVNXUZ22ChLHb)handler).bdi((Dranefen.Showroom.Board)board);
        }

        /// <summary>
        /// A null path passes the string cast and reaches MainApplication.SetWallpaper as null, so
        /// null is handled there and not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWallpaper(object path, object owner)
        {
          Dranefen.Global.MainApplication.SetWallpaper((string)path, (System.Windows.Forms.Control)owner);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetMouseGesturesEnabled(object configuration)
        {
          return ((Dranefen.Showroom.ShowroomConfiguration)configuration).MouseGesturesEnabled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PreviousThumbnailLevel(object board)
        {
          ((Dranefen.Showroom.Board)board).PreviousThumbnailLevel();
        }

        /// <summary>
        /// This matches Math.Min for floats, so a NaN in either argument makes the result NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float Min(float first, float second)
        {
          return System.Math.Min(first, second);
        }

        /// <summary>
        /// The three resource getters return object, so each caller must cast the result to the
        /// type it expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFirstResource()
        {
          return Dranefen.Showroom.Properties.Resources.xynqKdnu2L();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSecondResource()
        {
          return Dranefen.Showroom.Properties.Resources.uumuDVw5tY();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetThirdResource()
        {
          return Dranefen.Showroom.Properties.Resources.apo();
        }

        /// <summary>
        /// The files argument must be a string array; any other array type fails the cast, while
        /// null passes through to ShowOrderPrintsDialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowOrderPrintsDialog(object owner, object files)
        {
          Dranefen.Global.MainApplication.ShowOrderPrintsDialog((System.Windows.Forms.Control)owner, (string[])files);
        }
    }
}
