namespace Dranefen.Showroom
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using SlimDX;

	/// <summary>
	/// The showroom driven by the mouse: selection of thumbnails and boards with the selection keys, the lasso,
	/// dragging thumbnails onto boards, mouse gestures (with the right button), the wheel, and moving the camera.
	/// </summary>
	public class InputShowroom : ShowroomBase
	{
		public delegate void BoardEventHandler(object sender, BoardEventArgs e);
		public delegate void ThumbnailEventHandler(object sender, ThumbnailEventArgs e);
		public delegate void MouseGesturesHandler(object sender, ShowroomCommands command);
		public delegate Image GetShowroomCommandsIconHandler(ShowroomCommands command);

		private const int DragDistance = 5;
		private const int GestureDistance = 30;

		private Keys boardSelectionKey = Keys.Alt;
		private Keys copyKey = Keys.Control;
		private Keys multipleSelectionKey = Keys.Control;
		private Keys rangeSelectionKey = Keys.Shift;
		private Keys multipleRangeSelectionKey = Keys.Shift | Keys.Control;
		private Keys thumbnailsBrowsingKey = Keys.Shift;
		private bool cameraControlMode;

		private Item currentHoverItem;
		private Item mouseDownItem;
		private Point mouseDownPoint;
		private Point lastMousePoint;
		private MouseButtons mouseDownButton;
		private Thumbnail rangeStart;
		private ShowroomCommands gestureCommand;

		public event BoardEventHandler BoardDoubleClick;
		public event ThumbnailEventHandler ThumbnailDoubleClick;
		public event MouseGesturesHandler MouseGestureCommand;
		public event GetShowroomCommandsIconHandler GetShowroomCommandsIcon;

		public InputShowroom()
		{
			ContextMenuShow cancelAfterGesture = delegate(object sender, ContextItemEventArgs e)
			{
				if (gestureCommand != ShowroomCommands.None)
				{
					e.Cancel = true;
				}
			};

			GeneralContextShowing += cancelAfterGesture;
			BoardContextShowing += cancelAfterGesture;
			ThumbnailContextShowing += cancelAfterGesture;
		}

		#region Properties

		public Keys BoardSelectionKey
		{
			get { return boardSelectionKey; }
			set { boardSelectionKey = value; }
		}

		public Keys CopyKey
		{
			get { return copyKey; }
			set { copyKey = value; }
		}

		public Keys MultipleSelectionKey
		{
			get { return multipleSelectionKey; }
			set { multipleSelectionKey = value; }
		}

		public Keys RangeSelectionKey
		{
			get { return rangeSelectionKey; }
			set { rangeSelectionKey = value; }
		}

		public Keys MultipleRangeSelectionKey
		{
			get { return multipleRangeSelectionKey; }
			set { multipleRangeSelectionKey = value; }
		}

		public Keys ThumbnailsBrowsingKey
		{
			get { return thumbnailsBrowsingKey; }
			set { thumbnailsBrowsingKey = value; }
		}

		/// <summary>
		/// Gets or sets whether dragging with the left button moves the camera instead of thumbnails.
		/// </summary>
		public bool CameraControlMode
		{
			get { return cameraControlMode; }
			set { cameraControlMode = value; }
		}

		/// <summary>
		/// Gets whether dropped thumbnails are copied (the copy key is held) rather than moved.
		/// </summary>
		public bool CopyMode
		{
			get { return ModifierKeys == copyKey; }
		}

		/// <summary>
		/// Gets the board or thumbnail under the mouse.
		/// </summary>
		public Item CurrentHoverItem
		{
			get { return currentHoverItem; }
		}


		#endregion

		#region Mouse

		protected override void OnMouseDown(object sender, ItemEventArgs e)
		{
			MouseEventArgs mouse = e.MouseEventArgs;

			mouseDownItem = e.Item;
			mouseDownPoint = mouse.Location;
			lastMousePoint = mouse.Location;
			mouseDownButton = mouse.Button;
			gestureCommand = ShowroomCommands.None;

			if (mouse.Button == MouseButtons.Left && !cameraControlMode)
			{
				if (e.Item is Thumbnail)
				{
					SelectThumbnail((Thumbnail)e.Item);
				}
				else if (e.Item is Board)
				{
					if (ModifierKeys == boardSelectionKey)
					{
						ToggleBoardSelection((Board)e.Item);
					}
				}
				else
				{
					if (ModifierKeys == Keys.None)
					{
						Boards.ClearSelection();
					}

					StartLassoing(mouse.Location);
				}
			}

			base.OnMouseDown(sender, e);
		}

		protected override void OnMouseMove(object sender, ItemEventArgs e)
		{
			MouseEventArgs mouse = e.MouseEventArgs;

			currentHoverItem = e.Item;

			if (mouse.Button == MouseButtons.Left)
			{
				if (cameraControlMode)
				{
					MoveCamera(mouse.X - lastMousePoint.X, mouse.Y - lastMousePoint.Y);
				}
				else if (!IsDragging && !IsLassoing && (mouseDownItem is Thumbnail) && IsFarFrom(mouse.Location, mouseDownPoint, DragDistance))
				{
					StartDraggingSelection((Thumbnail)mouseDownItem);
				}
			}
			else if (mouse.Button == MouseButtons.Right && mouseDownButton == MouseButtons.Right)
			{
				gestureCommand = GetGestureCommand(mouse.Location);
			}

			lastMousePoint = mouse.Location;

			base.OnMouseMove(sender, e);
		}

		protected override void OnMouseUp(object sender, ItemEventArgs e)
		{
			MouseEventArgs mouse = e.MouseEventArgs;

			if (mouse.Button == MouseButtons.Left)
			{
				if (IsDragging)
				{
					DropDraggedThumbnails(e.Item);
				}
				else if (IsLassoing)
				{
					Rectangle lasso = StopLassoing();

					if (lasso.Width > 0 && lasso.Height > 0)
					{
						SelectThumbnailsInRectangle(lasso, ModifierKeys == multipleSelectionKey);
					}
				}
			}
			else if (mouse.Button == MouseButtons.Right && gestureCommand != ShowroomCommands.None)
			{
				if (MouseGestureCommand != null)
				{
					MouseGestureCommand(this, gestureCommand);
				}
			}

			mouseDownItem = null;
			mouseDownButton = MouseButtons.None;
			gestureCommand = ShowroomCommands.None;

			base.OnMouseUp(sender, e);
		}

		protected override void OnMouseDoubleClick(object sender, ItemEventArgs e)
		{
			if (e.Item is Board)
			{
				if (BoardDoubleClick != null)
				{
					BoardDoubleClick(this, new BoardEventArgs((Board)e.Item));
				}
			}
			else if (e.Item is Thumbnail)
			{
				if (ThumbnailDoubleClick != null)
				{
					ThumbnailDoubleClick(this, new ThumbnailEventArgs((Thumbnail)e.Item));
				}
			}

			base.OnMouseDoubleClick(sender, e);
		}

		/// <summary>
		/// The wheel turns the formation; with the browsing key it turns the pages (levels) of the board under the
		/// mouse (or of the focused one).
		/// </summary>
		protected override void OnMouseWheel(object sender, ItemEventArgs e)
		{
			int steps = (e.MouseEventArgs.Delta > 0) ? 1 : -1;

			if (ModifierKeys == thumbnailsBrowsingKey)
			{
				Board board = GetBoard(e.Item) ?? Boards.FocusedBoard;

				if (board != null)
				{
					board.SetThumbnailsLevel(board.ThumbnailsLevel - steps, true);
				}
			}
			else if (Boards.Count > 1)
			{
				Boards.RotateFormation(steps);
			}

			base.OnMouseWheel(sender, e);
		}

		#endregion

		#region Drag and drop

		/// <summary>
		/// Occurs when dragged thumbnails are dropped on a board (or on a thumbnail of it).
		/// </summary>
		protected virtual void OnThumbnailsDropped(object sender, ThumbnailsDropEventArgs e)
		{
		}

		private void StartDraggingSelection(Thumbnail thumbnail)
		{
			if (!thumbnail.Selected)
			{
				Boards.ClearThumbnailsSelection();
				thumbnail.Select();
			}

			ReferencedThumbnailCollection selection = new ReferencedThumbnailCollection(SelectedThumbnails);

			for (int i = 0; i < selection.Count; i++)
			{
				StartDrag(selection[i]);
			}
		}

		private void DropDraggedThumbnails(Item target)
		{
			Board board = GetBoard(target);

			if (board != null)
			{
				ReferencedThumbnailCollection dropped = new ReferencedThumbnailCollection(DraggedItems);
				OnThumbnailsDropped(this, new ThumbnailsDropEventArgs(board, target as Thumbnail, dropped));
			}

			StopDrag();
		}

		private static Board GetBoard(Item item)
		{
			if (item is Board)
			{
				return (Board)item;
			}

			if (item is Thumbnail)
			{
				return ((Thumbnail)item).Board;
			}

			return null;
		}

		#endregion

		#region Selection

		/// <summary>
		/// Selects a thumbnail clicked: alone, toggled (multiple selection key), or with the thumbnails between it
		/// and the last one clicked on its board (range keys).
		/// </summary>
		private void SelectThumbnail(Thumbnail thumbnail)
		{
			Keys modifiers = ModifierKeys;

			if ((modifiers == rangeSelectionKey || modifiers == multipleRangeSelectionKey) && rangeStart != null && rangeStart.Board == thumbnail.Board)
			{
				if (modifiers == rangeSelectionKey)
				{
					Boards.ClearThumbnailsSelection();
				}

				int first = Math.Min(rangeStart.Index, thumbnail.Index);
				int last = Math.Max(rangeStart.Index, thumbnail.Index);

				for (int i = first; i <= last; i++)
				{
					thumbnail.Board.Thumbnails[i].Select();
				}

				return;
			}

			if (modifiers == multipleSelectionKey)
			{
				if (thumbnail.Selected)
				{
					thumbnail.Deselect();
				}
				else
				{
					thumbnail.Select();
				}
			}
			else if (!thumbnail.Selected)
			{
				Boards.ClearThumbnailsSelection();
				thumbnail.Select();
			}

			rangeStart = thumbnail;
		}

		private void ToggleBoardSelection(Board board)
		{
			board.Selected = !board.Selected;

			if (board.Selected)
			{
				SelectedBoards.Add(ref board);
			}
			else
			{
				SelectedBoards.Remove(ref board);
			}

			OnBoardsSelectionChanged(this, EventArgs.Empty);
			UpdateScene();
		}

		#endregion

		#region Gestures and camera

		/// <summary>
		/// Gets the command of the layout for the gesture made from the right button's press to point.
		/// </summary>
		private ShowroomCommands GetGestureCommand(Point point)
		{
			int dx = point.X - mouseDownPoint.X;
			int dy = point.Y - mouseDownPoint.Y;

			if (!IsFarFrom(point, mouseDownPoint, GestureDistance))
			{
				return ShowroomCommands.None;
			}

			// Eight directions of 45 degrees each, screen y pointing down.
			double angle = Math.Atan2(-dy, dx) * 180.0 / Math.PI;
			MouseGestures[] directions = { MouseGestures.Right, MouseGestures.UpRight, MouseGestures.Up, MouseGestures.UpLeft,
				MouseGestures.Left, MouseGestures.DownLeft, MouseGestures.Down, MouseGestures.DownRight };
			int sector = (int)Math.Round(((angle + 360.0) % 360.0) / 45.0) % 8;

			ShowroomCommands command = Boards.CurrentLayoutEngine.GetCommandFromGesture(directions[sector], mouseDownItem);

			return (command == ShowroomCommands.Default) ? ShowroomCommands.None : command;
		}

		/// <summary>
		/// Moves the camera of the formation by a mouse movement (pixels).
		/// </summary>
		private void MoveCamera(int dx, int dy)
		{
			Vector3 offset = Boards.CameraPositionOffset;
			offset.X -= dx * 0.05f;
			offset.Y += dy * 0.05f;
			Boards.CameraPositionOffset = offset;
			Boards.RepositionCamera(false);
		}

		private static bool IsFarFrom(Point point, Point origin, int distance)
		{
			return Math.Abs(point.X - origin.X) > distance || Math.Abs(point.Y - origin.Y) > distance;
		}

		#endregion
	}
}
