using System;
using SlimDX;

namespace Dranefen.Showroom
{
	/// <summary>
	/// Lays the boards out one behind the other like a pile of discs, the first in front; each one further back
	/// stands a little higher and fainter.
	/// </summary>
	public sealed class DiscsLayoutEngine : IBoardsLayoutEngine
	{
		private float depthStep;
		private float heightStep;
		private float cameraZ;
		private Vector3 cameraOffset;
		private BoardCollection boards;

		public DiscsLayoutEngine(BoardCollection boards)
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
			this.depthStep = this.boards.BoardHeight / 2f + this.boards.VerticalSpacing;
			this.heightStep = this.boards.VerticalSpacing;
			this.cameraZ = (float)(this.boards.BoardWidth / Math.Tan(this.boards.Scene.Cameras.CurrentCamera.Fov / 2f));
		}

		public void BeforeCurrentBoard()
		{
		}

		public void AfterCurrentBoard()
		{
		}

		public Vector3 GetBoardPosition(int index)
		{
			return new Vector3(0f, this.heightStep * index, -this.depthStep * index);
		}

		public Vector3 GetBoardRotation(int index)
		{
			return new Vector3(0f, 0f, 0f);
		}

		public Vector3 GetBoardScale(int index)
		{
			return new Vector3(1f, 1f, 1f);
		}

		public short GetBoardAlpha(int index)
		{
			return (short)Math.Max(55, 255 - 50 * index);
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
			return new Vector3(0f, this.boards.BoardHeight * 0.3f, this.cameraZ);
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
