/*
 * Internal contract to query and perform asynchronous invocation for an owner window.
 */
using System.Windows.Forms;

namespace Dranefen.GUI.Internal
{
    internal interface IAsyncInvokeTarget
    {
        bool AsyncInvokeRequired { get; }

        void AsyncInvoke(IWin32Window owner);
    }
}
