/*
 * Declares the GUI namespace's enumerations. None of them has explicit values, so each member's
 * underlying number is its position, starting at 0. Reordering or inserting members therefore
 * changes the numbers behind any stored or cast values.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    public enum GraphicTreeViewAction
    {
        Unknown,
        Collapse,
        Expand,
        Select,
        Deselect,
        NodeContextMenuStripShow,
        GeneralContextMenuStripShow
    }
    public enum DialogResultType
    {
        None,
        OK,
        OKAll,
        Cancel,
        CancelAll,
        Abort,
        AbortAll,
        Retry,
        RetryAll,
        Ignore,
        IgnoreAll,
        Yes,
        YesToAll,
        No,
        NoToAll,
    }
    public enum ControlStates
    {
        Active,
        Disabled,
        Focused,
        Hover,
        Normal,
        Pushed
    }
    public enum ExpandedBoolean
    {
        /// <summary>
        /// True is 0 and False is 1, so default(ExpandedBoolean) and an int cast of 0 give True,
        /// not Default.
        /// </summary>
        True,
        False,
        Default
    }
    public enum MessageSteps
    {
        Previous,
        Next
    }
    public enum NodeLoadingState
    {
        /// <summary>
        /// Members run from 0 to 4 in declaration order, so an uninitialized field reads as
        /// Unloaded.
        /// </summary>
        Unloaded,
        MetaOnly,
        ClosestChildrenLoaded,
        StartedLoadingChildren,
        Full,
    }
    public enum SelectionTypes
    {
        Single,
        Range,
        Multiple,
        MultipleRange,
        /// <summary>
        /// None is last with value 4, so an uninitialized SelectionTypes field is Single, not None.
        /// </summary>
        None
    }
    public enum SkinType
    {
        Default,
        Inherit,
        Custom,
        Link,
    }
    public enum TextureWrapMode
    {
        Tile,
        Stretch,
        None
    }
    public enum Units
    {
        Unknown,
        inches,
        cm,
        mm,
        points,
        picas,
        Pixels
    }
}
