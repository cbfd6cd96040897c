using System;
using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// Changes controls from any thread: each call runs on the thread of the control, and returns when it ran.
    /// </summary>
    public static class InvokeManager
    {
        /// <summary>Sets the text of a control.</summary>
        public static void SetText(Control control, string text)
        {
            Generic.InvokeMethod(control, (MethodInvoker)delegate { control.Text = text; });
        }

        /// <summary>Enables or disables a control.</summary>
        public static void SetEnabled(Control control, bool enabled)
        {
            Generic.InvokeMethod(control, (MethodInvoker)delegate { control.Enabled = enabled; });
        }

        /// <summary>Shows or hides a control.</summary>
        public static void SetVisible(Control control, bool visible)
        {
            Generic.InvokeMethod(control, (MethodInvoker)delegate { control.Visible = visible; });
        }

        /// <summary>Closes a form.</summary>
        public static void CloseForm(Form form)
        {
            Generic.InvokeMethod(form, (MethodInvoker)delegate { form.Close(); });
        }

        /// <summary>
        /// Runs any method on the thread of a control.
        /// </summary>
        public static class Generic
        {
            /// <summary>
            /// Runs a method without parameters on the thread of <paramref name="control"/> and waits for it.
            /// </summary>
            public static void InvokeMethod(Control control, Delegate method)
            {
                InvokeMethod(control, method, null);
            }

            /// <summary>
            /// Runs a method on the thread of <paramref name="control"/> with the given parameters and waits for it.
            /// A <see cref="ParameterizedInvokeHandler"/> receives the parameters as its one array.
            /// </summary>
            public static void InvokeMethod(Control control, Delegate method, object[] parameters)
            {
                object[] arguments = method is ParameterizedInvokeHandler ? new object[] { parameters } : parameters;
                if (control.InvokeRequired)
                    control.Invoke(method, arguments);
                else
                    method.DynamicInvoke(arguments);
            }
        }
    }
}
