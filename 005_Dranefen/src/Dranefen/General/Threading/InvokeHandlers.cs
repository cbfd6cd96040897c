using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// A method without parameters to run on the UI thread.
    /// </summary>
    public delegate void InvokeHandler();

    /// <summary>
    /// A method to run on the UI thread that receives its parameters as one array; see
    /// <see cref="InvokeManager.Generic.InvokeMethod(Control, System.Delegate, object[])"/>.
    /// </summary>
    public delegate void ParameterizedInvokeHandler(params object[] parameters);

    /// <summary>
    /// Checks or unchecks a check box on the UI thread.
    /// </summary>
    public delegate void SetCheckedHandler(CheckBox checkBox, bool value);
}
