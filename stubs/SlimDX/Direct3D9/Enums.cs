// Stand-in for SlimDX's Direct3D 9 enumerations (Direct3D 9 is a renderer not available here): only the values the
// program names, with Direct3D's numbers.
using System;

namespace SlimDX.Direct3D9
{
    public enum DeviceType { Hardware = 1 }

    [Flags]
    public enum CreateFlags
    {
        Multithreaded = 0x4,
        PureDevice = 0x10,
        SoftwareVertexProcessing = 0x20,
        HardwareVertexProcessing = 0x40,
    }

    [Flags]
    public enum DeviceCaps
    {
        HWTransformAndLight = 0x10000,
        PureDevice = 0x100000,
    }

    [Flags]
    public enum FilterCaps
    {
        MinLinear = 0x200,
        MinAnisotropic = 0x400,
        MipLinear = 0x20000,
        MagLinear = 0x2000000,
        MagAnisotropic = 0x4000000,
    }

    public enum SwapEffect { Discard = 1 }

    public enum PresentInterval { Immediate = unchecked((int)0x80000000) }

    public enum Format
    {
        R8G8B8 = 20,
        A8R8G8B8 = 21,
        X8R8G8B8 = 22,
        D16 = 80,
    }

    /// <summary>Only None: the stand-in renders no samples.</summary>
    public enum MultisampleType { None = 0 }

    [Flags]
    public enum Usage
    {
        None = 0,
        WriteOnly = 0x8,
    }

    public enum Pool { Managed = 1 }

    [Flags]
    public enum Filter
    {
        None = 1,
        Box = 5,
    }

    [Flags]
    public enum SpriteFlags { AlphaBlend = 0x10 }

    [Flags]
    public enum MeshFlags { Managed = 0x220 }

    public enum LightType { Point = 1 }

    [Flags]
    public enum ShaderFlags { None = 0 }

    public enum DeclarationType
    {
        Float2 = 1,
        Float3 = 2,
        Unused = 17,
    }

    public enum DeclarationMethod { Default = 0 }

    public enum DeclarationUsage
    {
        Position = 0,
        Normal = 3,
        TextureCoordinate = 5,
    }

    [Flags]
    public enum VertexFormat
    {
        None = 0,
        Normal = 0x10,
    }

    [Flags]
    public enum LockFlags { None = 0 }

    public enum RenderState
    {
        AlphaBlendEnable = 27,
        SourceBlend = 19,
        DestinationBlend = 20,
    }

    public enum Blend
    {
        SourceAlpha = 5,
        InverseSourceAlpha = 6,
    }

    public enum SamplerState
    {
        MagFilter = 5,
        MinFilter = 6,
        MipFilter = 7,
    }

    public enum TextureFilter
    {
        Linear = 2,
        Anisotropic = 3,
    }

    public enum TransformState { View = 2, Projection = 3, World = 256 }

    public enum PrimitiveType { TriangleList = 4 }

    [Flags]
    public enum ClearFlags { Target = 1, ZBuffer = 2 }

    [Flags]
    public enum TangentOptions { CalculateNormals = 0x200 }
}
