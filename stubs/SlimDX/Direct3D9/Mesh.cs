// Stand-in for SlimDX's Direct3D 9 meshes (Direct3D 9 is a renderer not available here). A box made by CreateBox keeps
// its size and is really tested against rays, as picking needs; meshes read from .x files keep no geometry.
using System;
using System.IO;

namespace SlimDX.Direct3D9
{
    public class BaseMesh : ComObject
    {
        /// <summary>Half the width, height and depth of a box centred on the origin; null when the mesh has no box.</summary>
        internal Vector3? HalfSize;

        public VertexFormat VertexFormat { get; internal set; }

        public Mesh Clone(Device device, MeshFlags flags, VertexFormat vertexFormat)
        {
            return new Mesh { HalfSize = HalfSize, VertexFormat = vertexFormat };
        }

        /// <summary>
        /// Where the ray first meets the mesh's faces at or after its start: distance is the t of
        /// ray.Position + t * ray.Direction, in lengths of ray.Direction.
        /// </summary>
        public bool Intersects(Ray ray, out float distance)
        {
            distance = 0f;
            if (HalfSize == null)
                return false;

            float[] origin = { ray.Position.X, ray.Position.Y, ray.Position.Z };
            float[] direction = { ray.Direction.X, ray.Direction.Y, ray.Direction.Z };
            float[] half = { HalfSize.Value.X, HalfSize.Value.Y, HalfSize.Value.Z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                if (direction[axis] == 0f)
                {
                    if (origin[axis] < -half[axis] || origin[axis] > half[axis])
                        return false;
                    continue;
                }
                float t1 = (-half[axis] - origin[axis]) / direction[axis];
                float t2 = (half[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || far < 0f)
                return false;
            // From inside the box the first face met is the one the ray leaves by.
            distance = near >= 0f ? near : far;
            return true;
        }
    }

    public class Mesh : BaseMesh
    {
        private ExtendedMaterial[] materials = new ExtendedMaterial[0];

        /// <summary>A box centred on the origin: width along X, height along Y, depth along Z.</summary>
        public static Mesh CreateBox(Device device, float width, float height, float depth)
        {
            return new Mesh { HalfSize = new Vector3(width / 2f, height / 2f, depth / 2f), VertexFormat = VertexFormat.Normal };
        }

        public static Mesh FromFile(Device device, string fileName, MeshFlags flags)
        {
            return new Mesh();
        }

        public static Mesh FromStream(Device device, Stream stream, MeshFlags flags)
        {
            return new Mesh();
        }

        public ExtendedMaterial[] GetMaterials()
        {
            return materials;
        }

        public Result ComputeTangentFrame(TangentOptions options)
        {
            return new Result(0);
        }
    }

    public struct ExtendedMaterial
    {
        public Material MaterialD3D;
        public string TextureFileName;
    }

    public struct Material
    {
        public Color4 Ambient;
        public Color4 Diffuse;
        public Color4 Specular;
    }

    public struct Light
    {
        public LightType Type;
        public Color4 Ambient;
        public Color4 Diffuse;
        public Color4 Specular;
        public float Attenuation0;
        public float Attenuation1;
        public float Attenuation2;
        public float Range;
    }
}
