// Stand-in for SlimDX's Direct3D 9 entry object (Direct3D 9 is a renderer not available here). It reports one adapter
// with no hardware capabilities and no shader support, so the program takes its fixed-function path.
using System;
using System.Collections.Generic;

namespace SlimDX.Direct3D9
{
    public class Direct3D : ComObject
    {
        private static readonly IList<AdapterInformation> adapters = new List<AdapterInformation> { new AdapterInformation() }.AsReadOnly();

        public static void Initialize()
        {
        }

        public static IList<AdapterInformation> Adapters
        {
            get { return adapters; }
        }

        public static Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            return new Capabilities();
        }

        public static bool CheckDeviceMultisampleType(int adapter, DeviceType deviceType, Format surfaceFormat, bool windowed, MultisampleType multisampleType)
        {
            return multisampleType == MultisampleType.None;
        }
    }

    public class AdapterInformation
    {
        public DisplayMode CurrentDisplayMode
        {
            get { return new DisplayMode { Format = Format.X8R8G8B8 }; }
        }
    }

    public struct DisplayMode
    {
        public Format Format;
    }

    /// <summary>No hardware capabilities: no filter caps, no device caps, shader versions 0.0.</summary>
    public class Capabilities
    {
        public FilterCaps TextureFilterCaps { get; private set; }

        public DeviceCaps DeviceCaps { get; private set; }

        public Version VertexShaderVersion
        {
            get { return new Version(0, 0); }
        }

        public Version PixelShaderVersion
        {
            get { return new Version(0, 0); }
        }
    }

    public class PresentParameters
    {
        public bool Windowed;
        public IntPtr DeviceWindowHandle;
        public SwapEffect SwapEffect;
        public Format AutoDepthStencilFormat;
        public bool EnableAutoDepthStencil;
        public PresentInterval PresentationInterval;
        public int BackBufferWidth;
        public int BackBufferHeight;
        public MultisampleType Multisample;
        public Format BackBufferFormat;
    }

    public static class ResultCode
    {
        public static Result DeviceLost
        {
            get { return new Result(unchecked((int)0x88760868)); }
        }

        public static Result DeviceNotReset
        {
            get { return new Result(unchecked((int)0x88760869)); }
        }
    }

    public class Direct3D9Exception : Exception
    {
        public Direct3D9Exception(string message)
            : base(message)
        {
        }
    }
}
