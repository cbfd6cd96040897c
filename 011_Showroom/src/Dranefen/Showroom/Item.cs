/*
 * Stores one scene item's placement (position, rotation, scale), its selection and drag flags,
 * alpha and color, and turns the placement into Direct3D world matrices. SetWorldMatrix computes
 * from the stored fields and caches the result in the public WorldMatrix field. Setting Position,
 * Rotation or Scale does not refresh that field, so SetWorldMatrix has to be called again after
 * any of them changes. The GetWorldMatrix overloads build a matrix from values passed in and leave
 * WorldMatrix untouched.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using SlimDX;
using SlimDX.Direct3D9;

namespace Dranefen.Showroom
{
    public class Item
    {
        /// <summary>
        /// Until Scale is set this stays (0,0,0), so the matrices built from it scale every vertex
        /// to the origin.
        /// </summary>
        private Vector3 _scale;
        /// <summary>
        /// ItemCollection.Add sets this to the list position at the time of adding. It is separate
        /// from the Index property.
        /// </summary>
        public int ItemIndex;
        public bool Dragged;
        private bool _selected;
        private short _alpha;
        private int _index;
        private Vector3 _position;
        private Vector3 _rotation;
        private ItemTypes _type;
        public Matrix WorldMatrix;
        public virtual int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _index;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _index = value;
            }
        }
        public Vector3 Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _position;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _position = value;
            }
        }
        public Vector3 Rotation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _rotation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rotation = value;
            }
        }
        public Vector3 Scale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _scale;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _scale = value;
            }
        }
        public bool Selected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selected = value;
            }
        }
        /// <summary>
        /// There is no setter, and nothing in this class assigns _type, so the getter returns the
        /// enum's default unless a derived class overrides it.
        /// </summary>
        public virtual ItemTypes Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _type;
            }
        }
        public short Alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _alpha;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Out-of-range values are dropped silently. For example, 300 or -1 leaves the
                // previous alpha in place.
                if (value >= 0 && value <= 255)
                {
                    _alpha = value;
                }
            }
        }
        public virtual Color Color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetWorldMatrix()
        {
            // SlimDX multiplies row vectors, so scale applies first, then rotation, then
            // translation. _rotation.X is passed as yaw (about the Y axis), Y as pitch and Z as
            // roll.
            WorldMatrix = Matrix.Scaling(_scale) * Matrix.RotationYawPitchRoll(_rotation.X, _rotation.Y, _rotation.Z) * Matrix.Translation(_position);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrix GetWorldMatrix(Vector3 position, Vector3 rotation)
        {
            // This overload keeps the stored _scale but uses the given position and rotation, for
            // example to preview a drag without moving the item.
            return Matrix.Scaling(_scale) * Matrix.RotationYawPitchRoll(rotation.X, rotation.Y, rotation.Z) * Matrix.Translation(position);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrix GetWorldMatrix(Vector3 position, Vector3 rotation, Vector3 scale, Matrix extraMatrix)
        {
            // extraMatrix is the leftmost factor, so it applies to the geometry before the scale,
            // rotation and translation.
            return extraMatrix * Matrix.Scaling(scale) * Matrix.RotationYawPitchRoll(rotation.X, rotation.Y, rotation.Z) * Matrix.Translation(position);
        }
    }
}
