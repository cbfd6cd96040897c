/*
 * Stacks boards in rings, each ring a half circle in front of the camera and holding one more
 * board than the ring below it. UpdateEngineParams resets the counters. For each board,
 * BeforeCurrentBoard starts a new ring when the current one is full, the Get queries read the
 * counters, and AfterCurrentBoard advances them, so the calls must come in that order.
 * GetBoardPosition and GetBoardRotation ignore their index argument. The camera is recomputed from
 * whichever ring the counters are on.
 */
namespace Dranefen.Showroom
{
	using System;
	using SlimDX;

	public sealed class ColosseumLayoutEngine : IBoardsLayoutEngine
	{
		private float floordeltaAngle;
		/// <summary>
		/// Slot of the next board within the current ring, counted from zero.
		/// </summary>
		private int radiusDeltaAngle;
		private float currentStackAngle;
		/// <summary>
		/// Number of boards the current ring holds.
		/// </summary>
		private float currentFloorRadius;
		private float floorRadius;
		private float boardSpacing;
		private float cameraY;
		private float boardSpacingAngle;
		private float stackDistance;
		private float cameraZ;
		private Vector3 cameraOffset;
		private BoardCollection boards;

		public ColosseumLayoutEngine(BoardCollection boards)
		{
			this.boards = boards;
		}
		public int InitialBoardCount;
		public float HeightSpacingInterval;

		private void UpdateCameraLayout()
		{
			// Estimates a ring radius from a fixed width of 10 plus HorizontalSpacing. From that
			// it derives two camera distances: one that fits this radius into the field of view,
			// and one that fits the stack height up to the current ring.
			this.boardSpacing = (float)((10f + this.Boards.HorizontalSpacing) / (Math.Sin(Math.PI / (this.currentFloorRadius * 2f)) * 2));
			this.cameraY = this.currentStackAngle * (this.Boards.BoardHeight + this.Boards.VerticalSpacing) / 2f;
			this.boardSpacingAngle = this.boardSpacing / (float)Math.Tan(this.Boards.Scene.Cameras.CurrentCamera.Fov / 2f);
			this.stackDistance = (this.currentStackAngle + 1f) * (this.Boards.BoardHeight + this.Boards.VerticalSpacing) / 2f / (float)Math.Tan(this.Boards.Scene.Cameras.CurrentCamera.Fov / 2f);
			// Portrait views take the nearer of the two distances, and other views take the
			// farther.
			if (this.Boards.Showroom.CurrentCamera.AspectRatio < 1f)
			{
				this.cameraZ = this.boardSpacingAngle < this.stackDistance ? this.boardSpacingAngle : this.stackDistance;
			}
			else
			{
				this.cameraZ = this.boardSpacingAngle > this.stackDistance ? this.boardSpacingAngle : this.stackDistance;
			}
		}

		public Vector3 CameraOffset
		{
			get
			{
				return this.cameraOffset;
			}
			set
			{
				if (value.X >= (-10f) && value.X <= 10f)
				{
					this.cameraOffset.X = value.X;
				}
				if (value.Y >= (-10f) && value.Y <= 10f)
				{
					this.cameraOffset.Y = value.Y;
				}
				if (value.Z >= (-10f) && value.Z <= 10f)
				{
					this.cameraOffset.Z = value.Z;
				}
			}
		}
		public bool Circular
		{
			get
			{
				return false;
			}
		}

		public bool CanLayout
		{
			get
			{
				if (this.Boards == null) return false;
				if (this.Boards.Count <= 1) return false;

				return true;
			}
		}

		/// <summary>
		/// Gets the boards.
		/// </summary>
		/// <value>The boards.</value>
		public BoardCollection Boards
		{
			get { return this.boards; }
		}

		public void UpdateEngineParams()
		{
			if (!this.CanLayout)
			{
				return;
			}

			this.radiusDeltaAngle = 0;
			this.currentStackAngle = 0;
			this.currentFloorRadius = InitialBoardCount;

			// This is half of one board's angular slot. With 4 boards per ring it is PI/8, which
			// puts the boards at PI/8, 3PI/8, 5PI/8 and 7PI/8 and fills half a circle.
			this.floordeltaAngle = (float)(Math.PI / (this.currentFloorRadius * 2));
			// Radius at which each slot's chord equals BoardWidth plus HorizontalSpacing, so
			// neighbouring boards fit edge to edge.
			this.floorRadius = (float)((this.Boards.BoardWidth + this.Boards.HorizontalSpacing) / (Math.Tan(Math.PI / (this.currentFloorRadius * 2)) * 2));
		}

		public void BeforeCurrentBoard()
		{
			// Once the ring is full, the next ring rises by HeightSpacingInterval and holds one
			// more board.
			if (this.radiusDeltaAngle >= this.currentFloorRadius)
			{
				this.radiusDeltaAngle = 0;
				this.currentStackAngle += this.HeightSpacingInterval;
				this.currentFloorRadius++;
				this.floorRadius = (float)((this.Boards.BoardWidth + this.Boards.HorizontalSpacing) / (Math.Tan(Math.PI / (this.currentFloorRadius * 2)) * 2));
			}

			this.floordeltaAngle = (float)(Math.PI / (this.currentFloorRadius * 2));
		}

		public void AfterCurrentBoard()
		{
			this.radiusDeltaAngle++;
		}

		public Vector3 GetBoardPosition(int index)
		{
			// Places boards at negative Z using the slot angle, with X as its cosine and Z as its
			// negated sine. Y is the stack level times board height plus vertical spacing.
			return new Vector3(
				this.floorRadius * (float)Math.Cos(this.floordeltaAngle * ((this.radiusDeltaAngle % this.currentFloorRadius) * 2 + 1)),
				this.currentStackAngle * (this.Boards.BoardHeight + this.Boards.VerticalSpacing),
				-this.floorRadius * (float)Math.Sin(this.floordeltaAngle * ((this.radiusDeltaAngle % this.currentFloorRadius) * 2 + 1)));
		}

		public Vector3 GetBoardRotation(int index)
		{
			return new Vector3(
				(float)(-Math.PI / 2 + this.floordeltaAngle * (this.radiusDeltaAngle * 2 + 1)),
				0f, 0f);
		}

		public Vector3 GetBoardScale(int index)
		{
			return new Vector3(1f, 1f, 1f);
		}

		public short GetBoardAlpha(int index)
		{
			// While the collection has a focus, unfocused boards are dimmed to 100 of 255.
			if (this.boards.Focused)
			{
				if (!this.boards[index].Focused)
				{
					return 100;
				}
			}

			return 255;
		}

		public int GetIndex(int index)
		{
			// Reverses the order, so with Count = 5, index 0 maps to 4.
			return this.Boards.Count - index - 1;
		}

		public Vector3 GetNewBoardPosition()
		{
			return this.GetBoardPosition(this.Boards.Count-1);
		}

		public Vector3 GetNewBoardRotation()
		{
			return this.GetBoardRotation(this.Boards.Count-1);
		}

		public Vector3 GetNewBoardScale()
		{
			return new Vector3(1f, 1f, 1f);
		}

		public short GetNewBoardAlpha()
		{
			return 0x00;
		}

		public Vector3 GetCameraPosition()
		{
			this.UpdateCameraLayout();
			return new Vector3(0f, this.cameraY, this.cameraZ);
		}

		public Vector3 GetCameraTarget()
		{
			this.UpdateCameraLayout();
			return new Vector3(0f, this.cameraY, 0f);
		}

		public Vector3 GetCameraUp()
		{
			return new Vector3(0f, 1f, 0f);
		}

		public ShowroomCommands GetCommandFromGesture(MouseGestures gesture, Item mouseDownItem)
		{
			return ShowroomCommands.Default;
		}
	}
}
