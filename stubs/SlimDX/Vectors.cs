// Stand-in for SlimDX's vectors (SlimDX wraps Direct3D 9, a renderer not available here). The maths is real, in
// Direct3D's conventions: row vectors multiplied on the left of a matrix, clip space x and y in [-1, 1], z in [0, 1].
using System;
using System.Globalization;

namespace SlimDX
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector3 : IEquatable<Vector3>
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero
        {
            get { return new Vector3(); }
        }

        public static Vector3 Subtract(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        /// <summary>(x, y, z, 1) times the matrix.</summary>
        public static Vector4 Transform(Vector3 vector, Matrix transform)
        {
            return new Vector4(
                vector.X * transform.M11 + vector.Y * transform.M21 + vector.Z * transform.M31 + transform.M41,
                vector.X * transform.M12 + vector.Y * transform.M22 + vector.Z * transform.M32 + transform.M42,
                vector.X * transform.M13 + vector.Y * transform.M23 + vector.Z * transform.M33 + transform.M43,
                vector.X * transform.M14 + vector.Y * transform.M24 + vector.Z * transform.M34 + transform.M44);
        }

        private static Vector3 TransformCoordinate(Vector3 vector, Matrix transform)
        {
            Vector4 v = Transform(vector, transform);
            return new Vector3(v.X / v.W, v.Y / v.W, v.Z / v.W);
        }

        /// <summary>Object space to screen: x and y in pixels of the viewport, z between its MinZ and MaxZ.</summary>
        public static Vector3 Project(Vector3 vector, Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            Vector3 v = TransformCoordinate(vector, world * view * projection);
            return new Vector3(
                viewport.X + (1f + v.X) * viewport.Width / 2f,
                viewport.Y + (1f - v.Y) * viewport.Height / 2f,
                viewport.MinZ + v.Z * (viewport.MaxZ - viewport.MinZ));
        }

        /// <summary>Screen to object space, the inverse of <see cref="Project"/>.</summary>
        public static Vector3 Unproject(Vector3 vector, Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            Vector3 v = new Vector3(
                2f * (vector.X - viewport.X) / viewport.Width - 1f,
                1f - 2f * (vector.Y - viewport.Y) / viewport.Height,
                (vector.Z - viewport.MinZ) / (viewport.MaxZ - viewport.MinZ));
            return TransformCoordinate(v, Matrix.Invert(world * view * projection));
        }

        public static Vector3 operator +(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Vector3 operator -(Vector3 left, Vector3 right)
        {
            return Subtract(left, right);
        }

        public static Vector3 operator *(Vector3 value, float scale)
        {
            return new Vector3(value.X * scale, value.Y * scale, value.Z * scale);
        }

        public static Vector3 operator *(float scale, Vector3 value)
        {
            return value * scale;
        }

        public static bool operator ==(Vector3 left, Vector3 right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Vector3 left, Vector3 right)
        {
            return !left.Equals(right);
        }

        public bool Equals(Vector3 other)
        {
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3 && Equals((Vector3)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
        }

        /// <summary>"X;Y;Z" in the current culture: the form the program's settings store vectors in.</summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0};{1};{2}", X, Y, Z);
        }
    }

    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }
}
