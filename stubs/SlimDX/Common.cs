// Stand-in for SlimDX's common types (SlimDX wraps Direct3D 9, a renderer not available here): colours, the viewport,
// rays, result codes, and the disposable objects and memory streams the device hands out.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SlimDX
{
    public struct Color4
    {
        public float Alpha;
        public float Red;
        public float Green;
        public float Blue;

        public Color4(int argb)
        {
            Alpha = ((argb >> 24) & 0xFF) / 255f;
            Red = ((argb >> 16) & 0xFF) / 255f;
            Green = ((argb >> 8) & 0xFF) / 255f;
            Blue = (argb & 0xFF) / 255f;
        }

        public Color4(Color color)
            : this(color.ToArgb())
        {
        }

        public static explicit operator Color4(Color color)
        {
            return new Color4(color);
        }
    }

    /// <summary>The part of the render target drawn to, in pixels, and its depth range.</summary>
    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinZ;
        public float MaxZ;
    }

    /// <summary>A ray: its points are Position + t * Direction for t &gt;= 0 (Direction need not be of unit length).</summary>
    public struct Ray
    {
        public Vector3 Position;
        public Vector3 Direction;

        public Ray(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }
    }

    /// <summary>An HRESULT: negative codes are failures.</summary>
    public struct Result
    {
        private readonly int code;

        internal Result(int code)
        {
            this.code = code;
        }

        public bool IsFailure
        {
            get { return code < 0; }
        }

        public static bool operator ==(Result left, Result right)
        {
            return left.code == right.code;
        }

        public static bool operator !=(Result left, Result right)
        {
            return left.code != right.code;
        }

        public override bool Equals(object obj)
        {
            return obj is Result && ((Result)obj).code == code;
        }

        public override int GetHashCode()
        {
            return code;
        }
    }

    public abstract class ComObject : IDisposable
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            if (Disposed)
                return;
            Disposed = true;
            DisposeResources();
        }

        protected virtual void DisposeResources()
        {
        }
    }

    /// <summary>A view of memory: a locked texture level's pixels or a vertex buffer's bytes.</summary>
    public class DataStream : IDisposable
    {
        private int position;

        internal DataStream(IntPtr pointer)
        {
            DataPointer = pointer;
        }

        public IntPtr DataPointer { get; private set; }

        public void WriteRange<T>(T[] data) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T)) * data.Length;
            byte[] bytes = new byte[size];
            GCHandle source = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.Copy(source.AddrOfPinnedObject(), bytes, 0, size);
            }
            finally
            {
                source.Free();
            }
            Marshal.Copy(bytes, 0, DataPointer + position, size);
            position += size;
        }

        /// <summary>Ends the view; the memory stays with its owner.</summary>
        public void Dispose()
        {
            DataPointer = IntPtr.Zero;
        }
    }

    public class DataRectangle
    {
        internal DataRectangle(DataStream data)
        {
            Data = data;
        }

        public DataStream Data { get; private set; }
    }
}
