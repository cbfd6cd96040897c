using System;
using SlimDX;

namespace Dranefen.Showroom
{
	/// <summary>
	/// Lays the boards out around a cylinder, facing out, the first one in front of the camera; with fewer than
	/// six boards they stand on an arc of a six-board cylinder, to both sides of the first.
	/// </summary>
	public sealed class CylinderLayoutEngine : IBoardsLayoutEngine
	{
		private const int MinimalSlots = 6;

		private float angleStep;
		private float radius;
		private float cameraZ;
		private Vector3 cameraOffset;
		private BoardCollection boards;

		public CylinderLayoutEngine(BoardCollection boards)
		{
			this.boards = boards;
		}

		public Vector3 CameraOffset
		{
			get { return this.cameraOffset; }
			set
			{
				if (value.X >= -10 && value.X <= 10)
				{
					this.cameraOffset.X = value.X;
				}
				if (value.Y >= -10 && value.Y <= 10)
				{
					this.cameraOffset.Y = value.Y;
				}
				if (value.Z >= -10 && value.Z <= 10)
				{
					this.cameraOffset.Z = value.Z;
				}
			}
		}

		public bool Circular
		{
			get { return true; }
		}

		public bool CanLayout
		{
			get { return this.boards != null && this.boards.Count > 0; }
		}

		public BoardCollection Boards
		{
			get { return this.boards; }
		}

		public void UpdateEngineParams()
		{
			int slots = Math.Max(this.boards.Count, MinimalSlots);

			this.angleStep = (float)(2.0 * Math.PI / slots);
			this.radius = (float)((this.boards.BoardWidth + this.boards.HorizontalSpacing) * 0.5 / Math.Tan(this.angleStep * 0.5));
			this.cameraZ = (float)((this.boards.BoardWidth + this.boards.HorizontalSpacing) / Math.Tan(this.boards.Scene.Cameras.CurrentCamera.Fov / 2f));
		}

		public void BeforeCurrentBoard()
		{
		}

		public void AfterCurrentBoard()
		{
		}

		/// <summary>
		/// Gets the angle of a board around the cylinder's axis: the first at 0, the next ones alternately to one
		/// side (the first half) and the other (the second half).
		/// </summary>
		private float GetAngle(int index)
		{
			if (index > this.boards.Count / 2)
			{
				index -= this.boards.Count;
			}

			return this.angleStep * index;
		}

		public Vector3 GetBoardPosition(int index)
		{
			float angle = this.GetAngle(index);

			return new Vector3(this.radius * (float)Math.Sin(angle), 0f, this.radius * (float)Math.Cos(angle) - this.radius);
		}

		public Vector3 GetBoardRotation(int index)
		{
			return new Vector3(this.GetAngle(index), 0f, 0f);
		}

		public Vector3 GetBoardScale(int index)
		{
			return new Vector3(1f, 1f, 1f);
		}

		public short GetBoardAlpha(int index)
		{
			return 255;
		}

		public int GetIndex(int index)
		{
			return index;
		}

		public Vector3 GetNewBoardPosition()
		{
			return this.GetBoardPosition(this.boards.Count - 1);
		}

		public Vector3 GetNewBoardRotation()
		{
			return this.GetBoardRotation(this.boards.Count - 1);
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
			return new Vector3(0f, 0f, this.cameraZ);
		}

		public Vector3 GetCameraTarget()
		{
			return new Vector3(0f, 0f, 0f);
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
