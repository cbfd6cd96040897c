// Stand-in for SlimDX's window helpers (SlimDX wraps Direct3D 9, a renderer not available here). The program imports
// the namespace SlimDX.Windows but calls nothing in it; this empty class only makes the namespace exist.
namespace SlimDX.Windows
{
    public static class MessagePump
    {
    }
}
