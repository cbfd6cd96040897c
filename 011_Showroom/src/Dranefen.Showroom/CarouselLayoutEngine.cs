/*
 * Lays boards out as a fixed fan. Board 0 sits flat at the origin, boards 1 to Count/2 step to the
 * right and back, and the remaining boards mirror them on the left, so the two halves meet behind.
 * Each pose depends only on the index and the board size, so no state carries between calls. The
 * camera distance comes from UpdateEngineParams, and the camera looks straight at the origin.
 */
namespace Dranefen.Showroom
{
	using System;
	using SlimDX;

	public sealed class CarouselLayoutEngine : IBoardsLayoutEngine
	{
		private float cameraY;
		private float cameraZ;
		private Vector3 cameraOffset;
		private BoardCollection boards;

		public CarouselLayoutEngine(BoardCollection boards)
		{
			this.boards = boards;
		}

		public Vector3 CameraOffset
		{
			get
			{
				return this.cameraOffset;
			}
			set
			{
				// Each component is accepted only within -10 to 10. A component outside that range
				// is dropped and keeps its previous value.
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
				return true;
			}
		}

		public bool CanLayout
		{
			get
			{
				if (this.Boards == null) return false;
				// Layout needs at least five boards.
				if (this.Boards.Count <= 4) return false;

				return true;
			}
		}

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

			this.cameraY = 0f;
			// Moves the camera back until one board's width spans the field of view: distance =
			// BoardWidth / tan(Fov / 2).
			this.cameraZ = (float)(this.Boards.BoardWidth / Math.Tan(this.Boards.Scene.Cameras.CurrentCamera.Fov / 2f));
		}

		public void BeforeCurrentBoard()
		{
		}

		public void AfterCurrentBoard()
		{
		}

		public Vector3 GetBoardPosition(int index)
		{
			if (index == 0)
			{
				return new Vector3(0f, 0f, 0f);
			}
			// Count/2 is integer division. With Count = 6, index 3 goes right at X = 2 BoardWidth,
			// Z = -1.5 BoardHeight, and index 4 mirrors index 2 at X = -1.5 BoardWidth, Z =
			// -BoardHeight.
			if (index <= (this.Boards.Count / 2))
			{
				return new Vector3(this.Boards.BoardWidth / 2f * (index + 1), 0f, -this.Boards.BoardHeight / 2f * index);
			}
			else
			{
				return new Vector3(-this.Boards.BoardWidth / 2f * (this.Boards.Count - index + 1), 0f, -this.Boards.BoardHeight / 2f * (this.Boards.Count - index));
			}
		}

		public Vector3 GetBoardRotation(int index)
		{
			if (index == 0)
			{
				return new Vector3(0f, 0f, 0f);
			}
			if (index > (this.Boards.Count / 2))
			{
				return new Vector3((float)(Math.PI / 4), 0f, 0f);
			}
			else
			{
				return new Vector3((float)-(Math.PI / 4), 0f, 0f);
			}
		}

		public Vector3 GetBoardScale(int index)
		{
			return new Vector3(1f, 1f, 1f);
		}

		public short GetBoardAlpha(int index)
		{
			// The two boards where the halves meet at the back are fully transparent, for example
			// indices 3 and 4 when Count = 6.
			if (index == this.Boards.Count / 2 + 1 || index == this.Boards.Count / 2)
			{
				return 0;
			}
			else
			{
				return 0xff;
			}
		}

		public int GetIndex(int index)
		{
			return index;
		}

		public Vector3 GetNewBoardPosition()
		{
			return this.GetBoardPosition(this.Boards.Count - 1);
		}

		public Vector3 GetNewBoardRotation()
		{
			return this.GetBoardRotation(this.Boards.Count - 1);
		}

		public Vector3 GetNewBoardScale()
		{
			return new Vector3(1f, 1f, 1f);
		}

		public short GetNewBoardAlpha()
		{
			return 0;
		}

		public Vector3 GetCameraPosition()
		{
			return new Vector3(0f, this.cameraY, this.cameraZ);
		}

		public Vector3 GetCameraTarget()
		{
			return new Vector3(0f, 0, 0);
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
