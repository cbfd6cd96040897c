// Stand-in for SlimDX's Direct3D 9 sprite, effect and vertex buffers (Direct3D 9 is a renderer not available here).
// They draw nothing; a sprite keeps its transform, a vertex buffer its bytes, a declaration its elements.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace SlimDX.Direct3D9
{
    public class Sprite : ComObject
    {
        private static readonly Result Ok = new Result(0);

        public Sprite(Device device)
        {
            Transform = Matrix.Identity;
        }

        public Matrix Transform { get; set; }

        public Result Begin(SpriteFlags flags)
        {
            return Ok;
        }

        public Result End()
        {
            return Ok;
        }

        public Result Draw(Texture texture, Color4 color)
        {
            return Ok;
        }

        public Result Draw(Texture texture, Rectangle sourceRectangle, Color4 color)
        {
            return Ok;
        }

        public Result Draw(Texture texture, Vector3 center, Vector3 position, Color4 color)
        {
            return Ok;
        }

        public Result OnLostDevice()
        {
            return Ok;
        }

        public Result OnResetDevice()
        {
            return Ok;
        }
    }

    /// <summary>Names an effect parameter.</summary>
    public class EffectHandle
    {
        private readonly string name;

        private EffectHandle(string name)
        {
            this.name = name;
        }

        public static implicit operator EffectHandle(string name)
        {
            return new EffectHandle(name);
        }
    }

    /// <summary>A shader effect; with no shader support here the program only sets its values.</summary>
    public class Effect : ComObject
    {
        private static readonly Result Ok = new Result(0);

        public static Effect FromStream(Device device, Stream stream, ShaderFlags flags)
        {
            return new Effect();
        }

        public Result SetValue<T>(EffectHandle parameter, T value) where T : struct
        {
            return Ok;
        }

        public Result SetTexture(EffectHandle parameter, Texture texture)
        {
            return Ok;
        }

        public Result CommitChanges()
        {
            return Ok;
        }

        public Result OnLostDevice()
        {
            return Ok;
        }

        public Result OnResetDevice()
        {
            return Ok;
        }
    }

    public class VertexBuffer : ComObject
    {
        private IntPtr data;

        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool)
        {
            data = Marshal.AllocHGlobal(sizeInBytes);
        }

        public DataStream Lock(int offset, int size, LockFlags flags)
        {
            return new DataStream(data + offset);
        }

        public Result Unlock()
        {
            return new Result(0);
        }

        protected override void DisposeResources()
        {
            Marshal.FreeHGlobal(data);
            data = IntPtr.Zero;
        }
    }

    public class VertexDeclaration : ComObject
    {
        private readonly VertexElement[] elements;

        public VertexDeclaration(Device device, VertexElement[] elements)
        {
            this.elements = (VertexElement[])elements.Clone();
        }
    }

    public struct VertexElement
    {
        public short Stream;
        public short Offset;
        public DeclarationType Type;
        public DeclarationMethod Method;
        public DeclarationUsage Usage;
        public byte UsageIndex;

        public VertexElement(short stream, short offset, DeclarationType declarationType, DeclarationMethod declarationMethod, DeclarationUsage declarationUsage, byte usageIndex)
        {
            Stream = stream;
            Offset = offset;
            Type = declarationType;
            Method = declarationMethod;
            Usage = declarationUsage;
            UsageIndex = usageIndex;
        }

        public static VertexElement VertexDeclarationEnd
        {
            get { return new VertexElement(0xFF, 0, DeclarationType.Unused, DeclarationMethod.Default, DeclarationUsage.Position, 0); }
        }
    }
}
