using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Dranefen.GUI.Design
{
    /// <summary>Designer of the skinned panels.</summary>
    public class PanelDesigner : ParentControlDesigner
    {
    }

    /// <summary>Designer of the menu bar.</summary>
    public class MenuDesigner : ParentControlDesigner
    {
    }

    /// <summary>Designer of the menu items.</summary>
    public class MenuItemDesigner : ParentControlDesigner
    {
    }

    /// <summary>Designer of the task panel groups.</summary>
    public class GroupDesigner : ParentControlDesigner
    {
    }

    /// <summary>Designer of the colour picker.</summary>
    public class ColorPickerDesigner : ControlDesigner
    {
    }
}

namespace Dranefen.GUI.Editors
{
    /// <summary>Editor of the items of a menu.</summary>
    public class MenuItemCollectionEditor : UITypeEditor
    {
    }

    /// <summary>Editor of the task panels of a group.</summary>
    public class TaskPanelCollectionEditor : UITypeEditor
    {
    }
}
