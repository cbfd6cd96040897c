/*
 * Perspective camera whose projection is rebuilt from field of view, aspect ratio and clip planes,
 * and whose view comes from position, target and up vectors held in CameraItem objects. An
 * optional swing adds per-axis offsets to those vectors when they are read. SwingParameter
 * computes each offset from the shared SwingStep and SwingDirection, SwingItem groups three axes,
 * and SwingBaseDefinitionStructure groups the three vectors and links back to the camera. The view
 * matrix is stored rather than derived on read, so callers must call UpdateMatrices after moving
 * the camera, or while it swings, for the change to show.
 */
using System;
using SlimDX;

namespace Dranefen.Showroom
{
	public sealed class Camera
	{
		private float fov;
		private float aspectRatio;
		private float nearPlaneZ;
		private float farPlaneZ;
		private Matrix projectionMatrix;
		private Matrix viewMatrix;
		public CameraItem PositionItem;
		public CameraItem TargetItem;
		public CameraItem UpItem;

		private SwingBaseDefinitionStructure _SwingBaseDefinition = new SwingBaseDefinitionStructure();
		public SwingDirectionType SwingDirection = SwingDirectionType.Sin;
		private Random rnd = new Random();
		/// <summary>
		/// Tick count from when SwingEnabled was last set; Sin mode measures elapsed time from it.
		/// </summary>
		private int startTC;

		private bool _SwingEnabled;

		public Camera()
		{
			this.PositionItem = new CameraItem();
			this.TargetItem = new CameraItem();
			this.UpItem = new CameraItem();
			// Gives the swing definition its back-reference, which its IsSwinging needs in order
			// to read SwingEnabled.
			this._SwingBaseDefinition.Attach(this);
		}

		/// <summary>
		/// Each setter rebuilds the projection at once, so setting the four values one at a time
		/// passes through intermediate states that may yield Identity.
		/// </summary>
		public float Fov { get { return this.fov; } set { this.fov = value; this.projectionMatrix = this.UpdateProjectionMatrix(); } }
		public float AspectRatio { get { return this.aspectRatio; } set { this.aspectRatio = value; this.projectionMatrix = this.UpdateProjectionMatrix(); } }
		public float NearPlaneZ { get { return this.nearPlaneZ; } set { this.nearPlaneZ = value; this.projectionMatrix = this.UpdateProjectionMatrix(); } }
		public float FarPlaneZ { get { return this.farPlaneZ; } set { this.farPlaneZ = value; this.projectionMatrix = this.UpdateProjectionMatrix(); } }

		public Vector3 Position 
		{
			get 
			{
				if (this.SwingEnabled)
				{
					Vector3 position = this.PositionItem.Position;
					if (this.SwingBaseDefinition.Position.IsSwinging)
					{
						position = this.PositionItem.Position;
						// Every axis gets its own GetSwing call, and an axis that is not swinging
						// adds 0. In Shake mode each call reads a fresh SwingStep, so X, Y and Z
						// get different random offsets.
						return new Vector3(position.X + this.SwingBaseDefinition.Position.X.GetSwing(this.SwingDirection, this.SwingStep), this.PositionItem.Position.Y + this.SwingBaseDefinition.Position.Y.GetSwing(this.SwingDirection, this.SwingStep), this.PositionItem.Position.Z + this.SwingBaseDefinition.Position.Z.GetSwing(this.SwingDirection, this.SwingStep));
					}
				}
				return this.PositionItem.Position;
			}
			set { this.PositionItem.Position = value; }
		}

		public Vector3 Target
		{
			get
			{
				if (this.SwingEnabled && this.SwingBaseDefinition.Target.IsSwinging)
				{
					Vector3 position = this.TargetItem.Position;
					return new Vector3(position.X + this.SwingBaseDefinition.Target.X.GetSwing(this.SwingDirection, this.SwingStep), this.TargetItem.Position.Y + this.SwingBaseDefinition.Target.Y.GetSwing(this.SwingDirection, this.SwingStep), this.TargetItem.Position.Z + this.SwingBaseDefinition.Target.Z.GetSwing(this.SwingDirection, this.SwingStep));
				}
				return this.TargetItem.Position;
			}
			set { this.TargetItem.Position = value; }
		}

		public Vector3 Up
		{
			get
			{
				if (this.SwingEnabled && this.SwingBaseDefinition.Up.IsSwinging)
				{
					Vector3 position = this.UpItem.Position;
					return new Vector3(position.X + this.SwingBaseDefinition.Up.X.GetSwing(this.SwingDirection, this.SwingStep), this.UpItem.Position.Y + this.SwingBaseDefinition.Up.Y.GetSwing(this.SwingDirection, this.SwingStep), this.UpItem.Position.Z + this.SwingBaseDefinition.Up.Z.GetSwing(this.SwingDirection, this.SwingStep));
				}
				return this.UpItem.Position;
			}
			set { this.UpItem.Position = value; }
		}

		public Matrix ProjectionMatrix { get { return this.projectionMatrix; } set { this.projectionMatrix = value; } }
		public Matrix ViewMatrix { get { return this.viewMatrix; } set { this.viewMatrix = value; } }

		public SwingBaseDefinitionStructure SwingBaseDefinition { get { return this._SwingBaseDefinition; } }


		internal void UpdateMatrices()
		{
			this.projectionMatrix = this.UpdateProjectionMatrix();
			this.viewMatrix = this.BuildViewMatrix();

		}

		internal Matrix UpdateProjectionMatrix()
		{
			// Falls back to Identity unless near is less than far and both aspect and fov are
			// nonzero. With all four still at their default of 0, the result is Identity.
			if (this.nearPlaneZ < this.farPlaneZ)
			{

				if(this.aspectRatio == 0)
					return Matrix.Identity;
					
				if(this.fov == 0)
					return Matrix.Identity;

				return Matrix.PerspectiveFovLH(this.fov, this.aspectRatio, this.nearPlaneZ, this.farPlaneZ);
			}
			
			return Matrix.Identity;
		}

		internal Matrix BuildViewMatrix()
		{
			// Built from the swung Position, Target and Up, so in Sin mode each call can return a
			// different matrix as time advances.
			return Matrix.LookAtLH(this.Position, this.Target, this.Up);
		}

		internal Matrix BuildItemViewMatrix()
		{
			// Ignores swing and builds the view from the stored, unswung vectors.
			return Matrix.LookAtLH(this.PositionItem.Position, this.TargetItem.Position, this.UpItem.Position);
		}

		public double SwingStep
		{
			get
			{
				// Shake returns a new random value in [0, 1) on every read.
				if (this.SwingDirection == SwingDirectionType.Shake)
					return rnd.NextDouble();

				// Seconds since SwingEnabled was last set; for example, 2500 ms later this gives
				// 2.5.
				return (Environment.TickCount - this.startTC) / 1000f;
			}
		}

		public enum SwingDirectionType
		{
			Sin = 0,
			Shake = 1,
		}

		public bool SwingEnabled
		{
			get { return _SwingEnabled; }
			set 
			{ 
				_SwingEnabled = value; 
				// The clock restarts on every set, including when disabling, so re-enabling starts
				// the sine at step 0.
				this.startTC = Environment.TickCount; 
			}
		}

		#region class SwingBaseDefinitionStructure
		public class SwingBaseDefinitionStructure
		{
			private Camera _Camera;
			public SwingItem Position;
			public SwingItem Target;
			public SwingItem Up;

			public SwingBaseDefinitionStructure()
			{
				this.Position = new SwingItem();
				this.Target = new SwingItem();
				this.Up = new SwingItem();
			}

			internal void Attach(Camera camera)
			{
				this._Camera = camera;
			}

			public Camera Camera
			{
				get { return this._Camera; }
			}

			public bool IsSwinging
			{
				get
				{
					// Reads Camera, so Attach must already have been called, as the Camera
					// constructor does.
					if (!this.Camera.SwingEnabled)
						return false;

					if (this.Position.IsSwinging)
						return true;

					if (this.Target.IsSwinging)
						return true;

					return this.Up.IsSwinging;
				}
			}
		}
		#endregion

		#region class SwingItem
		public class SwingItem
		{
			public SwingParameter X;
			public SwingParameter Y;
			public SwingParameter Z;

			public SwingItem()
			{
				this.X = new SwingParameter();
				this.Y = new SwingParameter();
				this.Z = new SwingParameter();
			}

			public bool IsSwinging
			{
				get
				{
					if (this.X.Swinging)
						return true;

					if (this.Y.Swinging)
						return true;

					if (this.Z.Swinging)
						return true;

					return false;
				}
			}
		}
		#endregion

		#region class SwingParameter
		public class SwingParameter
        {
        	public bool Swinging;
			public float Force = 1f;
			public bool Inverted;

            public float GetSwing(SwingDirectionType direction, double swingStep)
            {
                double swing = 0;
                if (this.Swinging)
                {
                    switch (direction)
                    {
                        case SwingDirectionType.Sin:
                            // Offset = sin(step) * Force, so it stays within [-Force, Force]; for
                            // example, step 2.5 with Force 1 gives about 0.60.
                            swing = (float)Math.Sin(swingStep) * this.Force;
                            break;

                        case SwingDirectionType.Shake:
                            // The step is already random in [0, 1), so the offset lies in [0,
                            // Force) before any inversion.
                            swing = swingStep * this.Force;
                            break;
                    }
                }
                // Inverted flips the sign, and a parameter that is not swinging returns 0.
                return (float)(swing * (this.Inverted ? -1 : 1));
            }
        }
		#endregion
	}
}
