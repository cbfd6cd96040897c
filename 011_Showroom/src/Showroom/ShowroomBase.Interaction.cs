/*
 * Gives the full-screen showroom control its interactive behaviour: dragged thumbnails are eased
 * into a ring around the point (centerX, centerY) on each animation tick, the host control is
 * moved into a borderless maximised form and back, a lasso rectangle is tracked and its thumbnails
 * are selected by picking at screen points, and preview textures are reference-counted in
 * previewCache. The full-screen pair share hostControl, parentControl, dockStyle and
 * dragStartIndex, so ExitFullScreen only undoes what EnterFullScreen recorded. The lasso calls run
 * in order StartLassoing, UpdateLassoRectangle as the mouse moves, then StopLassoing. Small static
 * helpers at the end cast object arguments to concrete types, so a wrong type throws
 * InvalidCastException.
 */
namespace Dranefen.Showroom
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	
	using SlimDX;
	using SlimDX.Direct3D9;

	using App.Showroom.Inventory;
	using App.Showroom.Shelves;

	/// <summary>
	/// Provides the base class for the full screen showroom.
	/// </summary>
	public partial class ShowroomBase : Control, ITextureManager
	{
		/// <summary>
		/// Stops dragging all the thumbnails
		/// </summary>
		public void StopDrag()
		{
			// The loop always takes index 0, so it ends only if each call to the single-item
			// overload removes that thumbnail from DraggedItems.
			while (0 < DraggedItems.Count)
			{
				StopDrag(DraggedItems[0]);
			}
		}
		
		/// <summary>
		/// Moves the dragged thumbnails towards their arranged positions around the mouse point
		/// </summary>
		private void AnimateArrangement(object sender, EventArgs e)
		{
			if (0 < DraggedItems.Count)
			{
				Camera camera = ((ItemRegistry)ResolveContext(Scene)).Cameras.CurrentCamera;

				// At most ten thumbnails are placed on the ring; with 25 dragged, slots 0 to 9
				// animate and the rest stay hidden.
				int moveCount = 10;
				if (true == moveCount > DraggedItems.Count)
				{
					moveCount = DraggedItems.Count;
				}

				int processCount = moveCount;
				// Normally only the ring members are visited, but after a pending rearrangement
				// every dragged item is visited once so that those beyond the ring get Alpha 0.
				if (true == arrangePending)
				{
					processCount = DraggedItems.Count;
				}
				
				arrangePending = false;
				
				// A full turn split evenly between the ring slots; with 4 items each slot is
				// 1.5708 radians apart.
				float piOverN = 6.2831855f / moveCount;
				
				Matrix view = GetCameraTransform(camera);
				
				for (int n = 0; n < processCount; ++n)
				{
					if (n < DraggedItems.Count)
					{
						Thumbnail thumbnail = DraggedItems[n];
						Board board = thumbnail.Board;
						
						Vector3 position = thumbnail.Position;
						// The world position is projected to screen space so that X and Y can be
						// set in pixels; after projection Z keeps the thumbnail's current depth
						// unless it is overwritten below.
						position = Vector3.Project(position, device.Viewport, GetCameraProjectionMatrix(camera), view, Matrix.Identity);
						if (DraggedItems.Count == 1)
						{
							position.X = centerX;
							position.Y = centerY;
						}
						else
						{
							// Radius is 100 pixels, and slot 0 sits directly above the centre. For
							// 3 items, slot 1 is at angle 2.094, giving X = centerX + 86.6 and Y =
							// centerY + 50.
							position.X = centerX + (float) Math.Sin(piOverN * n) * (float) 100;
							position.Y = centerY - (float) Math.Cos(piOverN * n) * (float) 100;
						}
						if (true == IsBoardCollectionFocused(Boards))
						{
							// Each later slot is pushed slightly deeper in depth-buffer terms, so
							// overlapping thumbnails keep a fixed stacking order.
							position.Z = (float) 0.9 + (n * (float) 0.0001);
						}

						position = Vector3.Unproject(position, device.Viewport, GetCameraProjectionMatrix(camera), view, Matrix.Identity);
						
						if (false == Boards.Focused)
						{
							Vector3 positionCamera = camera.PositionItem.Position;
							// Without a focused board the depth is fixed in world units in front
							// of the camera instead, again 0.1 deeper per slot.
							position.Z = positionCamera.Z - 10f - (n * 0.1f);
						}
						
						if (n >= moveCount)
						{
							thumbnail.Alpha = 0;
						}
						else
						{
							// Each tick covers 20% of the remaining distance, so the thumbnail
							// eases in and never overshoots; from 50 units away it is 40 away
							// after one tick and 32 after two.
							thumbnail.Position = thumbnail.Position + ((position - thumbnail.Position) * (float) 0.2);
							Vector3 orientation;
							if (false == Boards.Focused)
							{
								orientation = default(Vector3);
							}
							else
							{
								orientation = GetItemRotation(GetFocusedBoard(Boards));
							}

							// X and Y rotation follow the focused board, or zero without one,
							// while Z rotation turns each thumbnail to match its slot angle on the
							// ring.
							orientation.Z = piOverN * n;
							SetItemRotation(thumbnail, GetItemRotation(thumbnail) + ((orientation - GetItemRotation(thumbnail)) * (float) 0.2));

							// Opacity fades with slot index; with 4 items slot 1 targets 255 -
							// 63.75 = 191. The clamp guards against negative results, and Alpha
							// then moves 10% toward the target per tick.
							short targetAlpha = (short) (255.0f - 255.0f / DraggedItems.Count * n);
							if ((short) 0 > targetAlpha)
							{
								targetAlpha = 0;
							}
							thumbnail.Alpha = (short) (thumbnail.Alpha + (short) ((targetAlpha - thumbnail.Alpha) * 0.1f));

							SizeF aspectRatio = GetThumbnailAspectRatio(thumbnail);
							// Scale eases 10% per tick toward the thumbnail's aspect ratio, with a
							// thin fixed depth of 0.04.
							SetItemScale(thumbnail, thumbnail.Scale + (((new Vector3(1 * aspectRatio.Width, 1 * aspectRatio.Height, (float) 0.04)) - thumbnail.Scale) * (float) 0.1));
							thumbnail.SetWorldMatrix();
						}
					}
				}
				
				UpdateScene();
			}
		}

		/// <summary>
		/// Forces the control into a maximised window covering the entire screen
		/// </summary>
		public void EnterFullScreen()
		{
			EnterFullScreen(this);
		}

		/// <summary>
		/// Forces the control into a maximised window covering the entire screen
		/// </summary>
		public void EnterFullScreen(Control control)
		{
			if (true == isFullScreen)
			{
				// Calling this while already in full screen throws rather than reparenting a
				// control that is already in the full-screen form.
				throw new Exception("The control cannot be set to null");
			}

			hostControl = control;

			fullScreenForm = new Form();
			fullScreenForm.FormBorderStyle = FormBorderStyle.None;
			fullScreenForm.WindowState = FormWindowState.Maximized;
			fullScreenForm.ControlBox = false;
			fullScreenForm.MinimizeBox = false;
			fullScreenForm.MaximizeBox = false;
			fullScreenForm.ShowInTaskbar = false;
			fullScreenForm.BackColor = this.BackColor;

			fullScreenForm.FormClosing += OnFullScreenFormClosing;

			parentControl = this.hostControl.Parent;
			dockStyle = this.hostControl.Dock;

			// The original z-order index is kept so that ExitFullScreen can put the control back
			// into the same slot. hostControl must have a parent here.
			dragStartIndex = hostControl.Parent.Controls.IndexOf(hostControl);

			hostControl.Parent.Controls.Remove(hostControl);
			fullScreenForm.Controls.Add(hostControl);

			this.hostControl.Dock = DockStyle.Fill;

			isFullScreen = true;

			OnFullScreenModeChangedBase(this, this, EventArgs.Empty);
			// ShowDialog blocks until the full-screen form closes, so this method returns only
			// after the control is back in its parent.
			fullScreenForm.ShowDialog();
		}

		/// <summary>
		/// Occurs when the form is closing
		/// </summary>
		private void OnFullScreenFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the form by any route restores the control; the flag stops a second restore
			// when ExitFullScreen itself closes the form.
			if (isFullScreen)
			{
				ExitFullScreen();
			}
		}

		/// <summary>
		/// Return the control to its original size and location
		/// </summary>
		public void ExitFullScreen()
		{
			if (false == isFullScreen)
			{
				return;
			}
			
			// The flag is cleared before fullScreenForm.Close(), so the FormClosing handler raised
			// by that close sees false and does not re-enter.
			isFullScreen = false;

			fullScreenForm.Controls.Remove(hostControl);
			parentControl.SuspendLayout();
			parentControl.Controls.Add(hostControl);

			hostControl.Dock = dockStyle;

			// Layout is suspended while the control is re-added and re-indexed so that the parent
			// lays out once, after dock and order are both restored.
			parentControl.Controls.SetChildIndex(hostControl, dragStartIndex);
			parentControl.ResumeLayout();
			parentControl.PerformLayout();

			fullScreenForm.Close();

			OnFullScreenModeChangedBase(this, this, EventArgs.Empty);
		}

		/// <summary>
		/// Indicates the screen position from where lassoing of thumbnails
		/// should start
		/// </summary>
		public void StartLassoing(Point startPoint)
		{
			lassoStart = startPoint;
			
			// An empty rectangle is returned if the mouse never moves between start and stop.
			lassoRectangle = new Rectangle();
			
			this.isLassoing = true;
		}

		/// <summary>
		/// Stops lassoing of thumbnails and returns the lasso selection rectangle
		/// </summary>
		public Rectangle StopLassoing()
		{
			isLassoing = false;

			UpdateScene();

			// Return the coordinates of the rectangle

			return lassoRectangle;
		}

		/// <summary>
		/// Occurs when the thumbnails are being lassoed
		/// </summary>
		private void UpdateLassoRectangle(System.Windows.Forms.MouseEventArgs e)
		{
			// The rectangle is normalised whichever way the mouse drags; a start of (50,80) and a
			// mouse at (20,100) give left 20, top 80 and size 30 by 20.
			int left = (lassoStart.X < e.X) ? lassoStart.X : e.X;
			int top = (lassoStart.Y < e.Y) ? lassoStart.Y : e.Y;
			
			lassoRectangle = new Rectangle(new Point(left, top), new Size(Math.Abs(e.X - lassoStart.X), (Math.Abs(e.Y - lassoStart.Y))));

			UpdateScene();
		}

		/// <summary>
		/// Sets the thumbnail which is currently active
		/// </summary>
		private void SetActiveThumbnail(Thumbnail thumbnail)
		{
			if (activeThumbnail == thumbnail)
			{
				return;
			}

			activeThumbnail = thumbnail;

			// A new active thumbnail makes the cached backdrop texture stale, so it is disposed
			// unless already disposed.
			if (null != backdropTexture)
			{
				if (false == backdropTexture.Disposed)
				{
					Dranefen.General.Memory.DisposeObject(backdropTexture);
				}
			}

			// The preview idle command is touched only when there is an active thumbnail and a
			// touch is pending; otherwise any pending preview is stopped.
			if (null != activeThumbnail && true == idleTouchPending)
			{
				previewIdleCommand.Touch();
			}
			else
			{
				StopOnIdleCommand(previewIdleCommand);
			}

			UpdateScene();
		}

		/// <summary>
		/// Select Thumbnails That Are Positioned Within The Specified Rectangle
		/// </summary>
		/// <param name="screenRectangle">The screen rectangle.</param>
		public void SelectThumbnailsInRectangle(Rectangle screenRectangle, bool toggle)
		{
			ProcessThumbnailsInRectangle(screenRectangle, true, toggle);
		}

		/// <summary>
		/// Deselect Thumbnails That Are Positioned Within The Specified Rectangle
		/// </summary>
		/// <param name="screenRectangle">The screen rectangle.</param>
		public void DeselectThumbnailsInRectangle(Rectangle screenRectangle)
		{
			ProcessThumbnailsInRectangle(screenRectangle, false, false);
		}

		private void ProcessThumbnailsInRectangle(Rectangle screenRectangle, bool select, bool toggle)
		{
			List<Thumbnail> thumbnailsChecked = new List<Thumbnail>();
			// Hit testing samples a grid of points 10 pixels apart, so a thumbnail showing less
			// than that across may be missed; an empty rectangle picks nothing.
			for (int x = screenRectangle.Left; x < screenRectangle.Right; x += 10)
			{
				for (int y = screenRectangle.Top; y < screenRectangle.Bottom; y += 10)
				{
					Item pickedItem = Pick(new Point(x, y)).Item;
					if ((null != pickedItem) && (ItemTypes.Thumbnail == pickedItem.Type))
					{
						Thumbnail itemThumbnail = pickedItem as Thumbnail;
						// Several grid points usually hit the same thumbnail; the checked list
						// makes sure a toggle flips each thumbnail once, not once per hit.
						if (!thumbnailsChecked.Contains(itemThumbnail))
						{
							if (true == toggle)
							{
								if (true == itemThumbnail.Selected)
								{
									itemThumbnail.Deselect();
								}
								else
								{
									itemThumbnail.Select();
								}
							}
							else if (select)
							{
								itemThumbnail.Select();
							}
							else
							{
								itemThumbnail.Deselect();
							}
							thumbnailsChecked.Add(itemThumbnail);
						}
					}
				}
			}
		}
		
		// ITextureManager
		void ITextureManager.UpdateTextureCount(int key)
		{
			// Key 0 never has a cache entry; any other key is expected to be cached already,
			// because the indexer is used without a ContainsKey check.
			if (0 != key)
			{
				previewCache[key].index++;
			}
		}
		
		void ITextureManager.LoadTexture(int key, SlimDX.Direct3D9.Texture texture, SizeF aspectRatio)
		{
			// For a cached key only the count rises and the texture passed in is not stored; a new
			// key is stored with count 1 only when the texture exists and is not disposed.
			if (true == previewCache.ContainsKey(key))
			{
				previewCache[key].index++;
			}
			else if (0 != key)
			{
				if (null != texture)
				{
					if (false == texture.Disposed)
					{
						previewCache.Add(key, new LoadedAsset(texture, 1, aspectRatio));
					}
				}
			}
		}
		
		void ITextureManager.UnloadTexture(int key)
		{
			if (0 == key)
			{
				return;
			}

			if (true == previewCache.ContainsKey(key))
			{
				LoadedAsset textureInfo = previewCache[key];
				textureInfo.index--;

				// The texture is released when the last user unloads it; loading twice and
				// unloading once leaves the entry cached with count 1.
				if (0 == textureInfo.index)
				{
					ReleaseTextureEntry(key, textureInfo);
				}
			}
		}

		SizeF ITextureManager.GetAspectRatio(int key)
		{
			if (0 != key && (true == previewCache.ContainsKey(key)))
			{
				return previewCache[key].Size;
			}
			else
			{
				return SizeF.Empty;
			}
		}
		/// <summary>
		/// Unlike UnloadTexture, this releases the entry whatever its count.
		/// </summary>
		void ITextureManager.RemoveTexture(int key)
		{
			if (0 != key)
			{
				if (true == previewCache.ContainsKey(key))
				{
					LoadedAsset textureInfo = previewCache[key];
					ReleaseTextureEntry(key, textureInfo);
				}
			}
		}

		/// <summary>
		/// Key 0 gets no special treatment here, unlike the interface methods.
		/// </summary>
		public bool ContainsKey(int key)
		{
			return previewCache.ContainsKey(key);
		}

		SlimDX.Direct3D9.Texture ITextureManager.GetTexture(int key)
		{
			if (ContainsKey(key))
			{
				return (Texture) previewCache[key].Texture;
			}
			return null;
		}

		private void ReleaseTextureEntry(int myKey, LoadedAsset myValue)
		{
			// Disposal and removal happen under the drawState lock, so code holding the same lock
			// never sees a cache entry whose texture is already disposed.
			lock(drawState)
			{
				Dranefen.General.Memory.DisposeObject((IDisposable) myValue.Texture);
				
				previewCache.Remove(myKey);
			}
		}

		internal static object GetDefaultFont()
		{
			// Returns a font family rather than a Font instance.
			return System.Drawing.FontFamily.GenericSansSerif;
		}

		internal static float GetBoardWidth(object boards)
		{
			return ((BoardCollection) boards).BoardWidth;
		}

		internal static float GetBoardDepth(object boards)
		{
			return ((BoardCollection) boards).BoardDepth;
		}

		internal static object CreateBoxMesh(object device, float width, float height, float depth)
		{
			return Mesh.CreateBox((SlimDX.Direct3D9.Device) device, width, height, depth);
		}

		internal static bool IsSwingEnabled(object camera)
		{
			return ((Camera) camera).SwingEnabled;
		}

		internal static object ResolveContext(object context)
		{
			// Returns the last item of the shelf collection; AnimateArrangement casts this to
			// ItemRegistry to reach the current camera.
			return ((ShelfCollection) context).LastItem();
		}

		internal static bool ArePresentParametersDifferent(object first, object second)
		{
			return (PresentParameters) first != (PresentParameters) second;
		}

		internal static void SetMultisample(object parameters, MultisampleType multisample)
		{
			((PresentParameters) parameters).Multisample = multisample;
		}

		internal static object GetControlContextMenuStrip(object control)
		{
			return ((Control) control).ContextMenuStrip;
		}

		internal static object GetControlContextMenu(object control)
		{
			return ((Control) control).ContextMenu;
		}

		internal static void SetControlContextMenu(object control, object contextMenu)
		{
			((Control) control).ContextMenu = (System.Windows.Forms.ContextMenu) contextMenu;
		}

		internal static void AddTimerTick(object timer, object handler)
		{
			((System.Windows.Forms.Timer) timer).Tick += (EventHandler) handler;
		}

		internal static void SetTimerInterval(object timer, int interval)
		{
			((System.Windows.Forms.Timer) timer).Interval = interval;
		}

		internal static void AddIdleHandler(object idleCommand, object handler)
		{
			((Dranefen.General.OnIdleCommand) idleCommand).Idle += (EventHandler) handler;
		}

		internal static int GetControlHeight(object control)
		{
			return ((Control) control).Height;
		}

		internal static void SetBoardWidth(object boards, float width)
		{
			((BoardCollection) boards).BoardWidth = width;
		}

		internal static void RepositionBoards(object boards)
		{
			((BoardCollection) boards).Reposition();
		}

		internal static object GetCollectionEnumerator(object collection)
		{
			return ((System.Collections.CollectionBase) collection).GetEnumerator();
		}

		internal static void SuspendThumbnailAnimation(object thumbnails)
		{
			((ThumbnailCollection) thumbnails).SuspendAnimation();
		}

		internal static object GetBoardThumbnails(object board)
		{
			return ((Board) board).Thumbnails;
		}

		internal static void ResumeThumbnailAnimation(object thumbnails)
		{
			((ThumbnailCollection) thumbnails).ResumeAnimation();
		}

		internal static void DisposeObject(object value)
		{
			((IDisposable) value).Dispose();
		}

		internal static void ResumeBoardAnimation(object boards)
		{
			((BoardCollection) boards).ResumeAnimation();
		}

		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((System.Collections.IEnumerator) enumerator).Current;
		}

		internal static bool MoveEnumeratorNext(object enumerator)
		{
			return ((System.Collections.IEnumerator) enumerator).MoveNext();
		}

		internal static bool IsNullOrEmptyString(object value)
		{
			return string.IsNullOrEmpty((string) value);
		}
	}
}
