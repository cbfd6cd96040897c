namespace Dranefen.Showroom
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;

	using SlimDX;
	using SlimDX.Direct3D9;

	using Dranefen.General;
	using Dranefen.General.Threading;

	using App.Showroom.Inventory;
	using App.Showroom.Shelves;
	using App.Showroom.Tweens;

	using PositionNormalVertex = Rendering.VertexFormats.PositionNormalVertex;

	/// <summary>
	/// The showroom's constructor, its frame, its events and the helpers its other parts call.
	/// </summary>
	public partial class ShowroomBase : Control, ITextureManager
	{
		/// <summary>
		/// Handles the showing of a context menu; setting Cancel keeps it hidden.
		/// </summary>
		public delegate void ContextMenuShow(object sender, ContextItemEventArgs e);

		private bool updateRequested;
		/// <summary>The frame drawn over a selected thumbnail.</summary>
		private Texture selectionFrameTexture;
		private ProgressEventHandler loadingTexturesProgressChangedHandler2;
		private EventHandler startingLoadingTexturesHandler;
		private BoardEventEventHandler boardRemovedHandler;
		private BoardEventEventHandler thumbnailsLevelChangedHandler;
		private EventHandler thumbnailsSelectionChangedHandler;
		private EventHandler fullScreenModeChangedHandler;

		/// <summary>
		/// Initializes a new showroom; Initialize creates its device and scene.
		/// </summary>
		public ShowroomBase()
		{
			previewCache = new Dictionary<int, LoadedAsset>();
			dataContext = new object();
			loadingState = new object();
			drawLock = new object();
			drawState = new object();
			layoutState = new object();
			selectedThumbnails = new ReferencedThumbnailCollection();
			selectedBoards = new ReferencedBoardCollection();
			draggedItems = new ReferencedThumbnailCollection();
			untexturedThumbnails = new ReferencedThumbnailCollection();
			visibleThumbnails = new ReferencedThumbnailCollection();
			fileList = new List<string>();
			multisampleCapabilities = new List<MultisampleType>();
			renderEvent = new ManualResetEvent(false);
			previewTimer = new System.Windows.Forms.Timer();
			tickTimer = new System.Windows.Forms.Timer();
			previewIdleCommand = new OnIdleCommand(500);
			initQueue = new ThreadQueueManager(1);
			Vertices = new PositionNormalVertex[36];

			fps = 100;
			thumbnailsPreviewInitTime = 500;
			textureSizeFactor = 1f;
			thumbnailMipMappingLevel = 1;
			fitBoardsWidthToScreen = true;
			maximalBoardRatio = 1.33f;
			idleTouchPending = true;
			imagePreviewSize = ImagePreviewSizes.Large;
			showSkyBox = true;

			InitializeControl();
			loaderQueue.AllThreadsCompleted += new EventHandler(threadQueueManager_CreateLoadTextureComplete);
		}

		#region Frame

		/// <summary>
		/// Draws a frame: the boards with their visible thumbnails, the dragged thumbnails, the hover preview,
		/// the lasso and the 2-D drawing, seen by the current camera.
		/// </summary>
		private void RenderScene()
		{
			if ((device == null) || deviceLost || (Scene == null))
			{
				return;
			}

			lock (drawState)
			{
				Camera camera = CurrentCamera;
				camera.UpdateMatrices();

				device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, new Color4(BackColor), 1f, 0);
				device.BeginScene();

				device.SetTransform(TransformState.View, camera.ViewMatrix);
				device.SetTransform(TransformState.Projection, camera.ProjectionMatrix);

				if (showSkyBox)
				{
					device.SetTransform(TransformState.World, Matrix.Scaling(new Vector3(1000f, 1000f, 1000f)));
					device.SetTexture(0, skyBoxTexture);
					device.DrawPrimitives(PrimitiveType.TriangleList, 0, 12);
				}

				lock (dataContext)
				{
					visibleThumbnails.Clear();

					for (int i = 0; i < Boards.Count; i++)
					{
						Board board = Boards[i];

						if (board.Alpha <= 0)
						{
							continue;
						}

						DrawBoard(board);

						for (int j = 0; j < board.Thumbnails.Count; j++)
						{
							Thumbnail thumbnail = board.Thumbnails[j];

							if (thumbnail.InScene && (thumbnail.Alpha > 0) && !thumbnail.Dragged)
							{
								visibleThumbnails.Add(ref thumbnail);
								DrawThumbnail(thumbnail);
							}
						}
					}

					for (int i = 0; i < DraggedItems.Count; i++)
					{
						DrawThumbnail(DraggedItems[i]);
					}
				}

				DrawFrame();
				DrawOverlay();
				CaptureSnapshot();

				device.EndScene();
				device.Present();
			}
		}

		/// <summary>
		/// Draws a board's box and, on its front, its title texture.
		/// </summary>
		private void DrawBoard(Board board)
		{
			Material material = new Material();
			material.Diffuse = new Color4(Color.FromArgb(board.Alpha, board.Selected ? Color.LightSteelBlue : Color.White));
			material.Ambient = material.Diffuse;
			device.Material = material;
			device.SetTransform(TransformState.World, Matrix.Scaling(new Vector3(Boards.BoardWidth, Boards.BoardHeight, Boards.BoardDepth)) * board.WorldMatrix);
			device.SetTexture(0, board.Selected ? selectedBoardTexture : null);
			device.DrawPrimitives(PrimitiveType.TriangleList, 0, 12);

			if ((board.TextTexture != null) && !board.TextTexture.Disposed)
			{
				device.SetTexture(0, board.TextTexture);
				device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
			}

			device.SetTexture(0, null);
		}

		private void HandleTick(object sender, EventArgs e)
		{
			if ((UntexturedThumbnails.Count > 0) && !IsThreadQueueRunning(initQueue))
			{
				initQueue.EnqueueThread(new QueuedThreadStart(LoadUntexturedThumbnails), ThreadPriority.Lowest, new object[0]);
			}

			if (IsSwinging)
			{
				UpdateScene();
			}
		}

		/// <summary>
		/// Loads the textures of the thumbnails waiting for one, several at a time.
		/// </summary>
		private void LoadUntexturedThumbnails(QueuedThreadState state)
		{
			ReferencedThumbnailCollection waiting;

			lock (loadingState)
			{
				waiting = new ReferencedThumbnailCollection(UntexturedThumbnails);
				UntexturedThumbnails.Clear();
			}

			if (waiting.Count == 0)
			{
				return;
			}

			OnStartingLoadingTextures(this, EventArgs.Empty);

			columnCount = waiting.Count;
			loadedThumbnails = 0;

			for (int i = 0; i < waiting.Count; i++)
			{
				loaderQueue.EnqueueThread(new QueuedThreadStart(LoadThumbnailTextureInTurn), ThreadPriority.Lowest, new object[] { waiting[i] });
			}

			loaderQueue.WaitUntilAllThreadsCompleted();

			RaiseCompletingLoadingTexture(this, this, EventArgs.Empty);
			UpdateScene();
		}

		/// <summary>
		/// Loads a thumbnail's texture while no frame is drawn and no other texture is kept or released (the texture
		/// cache is shared).
		/// </summary>
		private void LoadThumbnailTextureInTurn(QueuedThreadState state)
		{
			lock (drawState)
			{
				LoadThumbnailTexture(state);
			}
		}

		/// <summary>
		/// Queues the loading of a thumbnail's texture.
		/// </summary>
		private void BeginTextureLoad(Thumbnail thumbnail)
		{
			lock (loadingState)
			{
				thumbnail.LoadTextureAsync();
			}
		}

		/// <summary>
		/// Stops dragging a thumbnail and sends it back to its place on its board.
		/// </summary>
		public void StopDrag(Thumbnail thumbnail)
		{
			thumbnail.Dragged = false;
			DraggedItems.Remove(ref thumbnail);

			if (DraggedItems.Count == 0)
			{
				previewTimer.Stop();
			}

			if (thumbnail.Board != null)
			{
				Vector4 position = Vector3.Transform(thumbnail.Position, Matrix.Invert(thumbnail.Board.WorldMatrix));
				thumbnail.Position = new Vector3(position.X, position.Y, position.Z);
				thumbnail.Rotation -= thumbnail.Board.Rotation;
				thumbnail.Reposition();
			}

			UpdateScene();
		}

		/// <summary>
		/// Starts dragging a thumbnail: it leaves its board and follows the mouse.
		/// </summary>
		public void StartDrag(Thumbnail thumbnail)
		{
			if (thumbnail.Dragged)
			{
				return;
			}

			thumbnail.Position = (Vector3)ToVector3(Vector3.Transform(thumbnail.Position, thumbnail.Board.WorldMatrix));
			thumbnail.Rotation += thumbnail.Board.Rotation;
			thumbnail.Dragged = true;
			DraggedItems.Add(ref thumbnail);
			arrangePending = true;
			previewTimer.Start();
		}

		private static Vector3 ToVector3(Vector4 vector)
		{
			return new Vector3(vector.X, vector.Y, vector.Z);
		}

		#endregion

		#region Events

		public event ContextMenuShow GeneralContextShowing
		{
			add { generalContextShowing += value; }
			remove { generalContextShowing -= value; }
		}

		public event ContextMenuShow BoardContextShowing
		{
			add { boardContextShowing += value; }
			remove { boardContextShowing -= value; }
		}

		public event ContextMenuShow ThumbnailContextShowing
		{
			add { thumbnailContextShowing += value; }
			remove { thumbnailContextShowing -= value; }
		}

		/// <summary>
		/// Occurs when the 2-D layer over the scene is drawn.
		/// </summary>
		public event PaintEventHandler Drawing2D
		{
			add { paintHandler += value; }
			remove { paintHandler -= value; }
		}

		public new event ItemEventHandler MouseClick
		{
			add { itemAddedHandler += value; }
			remove { itemAddedHandler -= value; }
		}

		public new event ItemEventHandler MouseDoubleClick
		{
			add { itemRemovedHandler += value; }
			remove { itemRemovedHandler -= value; }
		}

		public new event ItemEventHandler MouseMove
		{
			add { itemCheckedHandler += value; }
			remove { itemCheckedHandler -= value; }
		}

		public new event ItemEventHandler MouseDown
		{
			add { itemSelectedHandler += value; }
			remove { itemSelectedHandler -= value; }
		}

		public new event ItemEventHandler MouseUp
		{
			add { itemDraggedHandler += value; }
			remove { itemDraggedHandler -= value; }
		}

		public new event ItemEventHandler MouseWheel
		{
			add { itemMovedHandler += value; }
			remove { itemMovedHandler -= value; }
		}

		public event EventHandler ThumbnailsSelectionChanged
		{
			add { thumbnailsSelectionChangedHandler += value; }
			remove { thumbnailsSelectionChangedHandler -= value; }
		}

		public event EventHandler BoardsSelectionChanged
		{
			add { boardsSelectionChangedHandler += value; }
			remove { boardsSelectionChangedHandler -= value; }
		}

		public event EventHandler StartingLoadingTextures
		{
			add { startingLoadingTexturesHandler += value; }
			remove { startingLoadingTexturesHandler -= value; }
		}

		public event EventHandler CompletingLoadingTextures
		{
			add { completingLoadingTexturesHandler += value; }
			remove { completingLoadingTexturesHandler -= value; }
		}

		public event ProgressEventHandler LoadingTexturesProgressChanged
		{
			add { loadingTexturesProgressChangedHandler += value; }
			remove { loadingTexturesProgressChangedHandler -= value; }
		}

		public event EventHandler FormationChanged
		{
			add { formationChangedHandler += value; }
			remove { formationChangedHandler -= value; }
		}

		public event EventHandler FormationRepositioned
		{
			add { formationRepositionedHandler += value; }
			remove { formationRepositionedHandler -= value; }
		}

		public event EventHandler FormationRotated
		{
			add { formationRotatedHandler += value; }
			remove { formationRotatedHandler -= value; }
		}

		public event EventHandler BoardsCleared
		{
			add { boardsClearedHandler += value; }
			remove { boardsClearedHandler -= value; }
		}

		public event EventHandler FullScreenModeChanged
		{
			add { fullScreenModeChangedHandler += value; }
			remove { fullScreenModeChangedHandler -= value; }
		}

		public event BoardEventEventHandler FocusChanged
		{
			add { focusChangedHandler += value; }
			remove { focusChangedHandler -= value; }
		}

		public event BoardEventEventHandler BoardAdded
		{
			add { boardAddedHandler += value; }
			remove { boardAddedHandler -= value; }
		}

		public event BoardEventEventHandler BoardRemoved
		{
			add { boardRemovedHandler += value; }
			remove { boardRemovedHandler -= value; }
		}

		public event BoardEventEventHandler ThumbnailsCountChanged
		{
			add { thumbnailsCountChangedHandler += value; }
			remove { thumbnailsCountChangedHandler -= value; }
		}

		public event BoardEventEventHandler ThumbnailsInLevelCountChanged
		{
			add { thumbnailsInLevelCountChangedHandler += value; }
			remove { thumbnailsInLevelCountChangedHandler -= value; }
		}

		public event BoardEventEventHandler ThumbnailsLevelChanged
		{
			add { thumbnailsLevelChangedHandler += value; }
			remove { thumbnailsLevelChangedHandler -= value; }
		}

		public event BoardStateEventHandler BoardStateCleaning
		{
			add { boardStateCleaningHandler += value; }
			remove { boardStateCleaningHandler -= value; }
		}

		protected internal virtual void OnThumbnailsSelectionChanged(object sender, EventArgs e)
		{
			RaiseOnControl(thumbnailsSelectionChangedHandler, sender, e);
		}

		protected internal virtual void OnBoardsSelectionChanged(object sender, EventArgs e)
		{
			RaiseOnControl(boardsSelectionChangedHandler, sender, e);
		}

		protected internal virtual void OnStartingLoadingTextures(object sender, EventArgs e)
		{
			RaiseOnControl(startingLoadingTexturesHandler, sender, e);
		}

		protected internal virtual void OnCompletingLoadingTexture(object sender, EventArgs e)
		{
			RaiseOnControl(completingLoadingTexturesHandler, sender, e);
		}

		protected internal virtual void OnFormationChanged(object sender, EventArgs e)
		{
			RaiseOnControl(formationChangedHandler, sender, e);
		}

		protected internal virtual void OnFormationRepositioned(object sender, EventArgs e)
		{
			RaiseOnControl(formationRepositionedHandler, sender, e);
		}

		protected internal virtual void OnFormationRotated(object sender, EventArgs e)
		{
			RaiseOnControl(formationRotatedHandler, sender, e);
		}

		protected internal virtual void OnBoardCleared(object sender, EventArgs e)
		{
			RaiseOnControl(boardsClearedHandler, sender, e);
		}

		protected internal virtual void OnFullScreenModeChanged(object sender, EventArgs e)
		{
			RaiseOnControl(fullScreenModeChangedHandler, sender, e);
		}

		protected internal virtual void OnFocusChanged(object sender, BoardEventArgs e)
		{
			if (focusChangedHandler != null)
			{
				focusChangedHandler(sender, e);
			}
		}

		protected internal virtual void OnBoardAdded(object sender, BoardEventArgs e)
		{
			if (boardAddedHandler != null)
			{
				boardAddedHandler(sender, e);
			}
		}

		protected internal virtual void OnBoardRemoved(object sender, BoardEventArgs e)
		{
			if (boardRemovedHandler != null)
			{
				boardRemovedHandler(sender, e);
			}
		}

		protected internal virtual void OnThumbnailsCountChanged(object sender, BoardEventArgs e)
		{
			if (thumbnailsCountChangedHandler != null)
			{
				thumbnailsCountChangedHandler(sender, e);
			}
		}

		protected internal virtual void OnThumbnailsLevelChanged(object sender, BoardEventArgs e)
		{
			if (thumbnailsLevelChangedHandler != null)
			{
				thumbnailsLevelChangedHandler(sender, e);
			}
		}

		protected internal virtual void OnBoardStateCleaning(object sender, BoardStateEventArgs e)
		{
			if (boardStateCleaningHandler != null)
			{
				boardStateCleaningHandler(sender, e);
			}
		}

		/// <summary>
		/// Raises an event on the control's thread (texture loading raises them from its threads).
		/// </summary>
		private void RaiseOnControl(EventHandler handler, object sender, EventArgs e)
		{
			if (handler == null)
			{
				return;
			}

			if (InvokeRequired && IsHandleCreated)
			{
				BeginInvoke(handler, sender, e);
				return;
			}

			handler(sender, e);
		}

		private ProgressEventHandler OnLoadingTexturesProgressChanged
		{
			get { return loadingTexturesProgressChangedHandler; }
		}

		private void RaiseGeneralContextShowing(object sender, ContextItemEventArgs e)
		{
			if (generalContextShowing != null)
			{
				generalContextShowing(sender, e);
			}
		}

		private void RaiseBoardContextShowing(object sender, ContextItemEventArgs e)
		{
			if (boardContextShowing != null)
			{
				boardContextShowing(sender, e);
			}
		}

		private void RaiseThumbnailContextShowing(object sender, ContextItemEventArgs e)
		{
			if (thumbnailContextShowing != null)
			{
				thumbnailContextShowing(sender, e);
			}
		}

		private void RaiseParentChanged(Control control, EventArgs e)
		{
			base.OnParentChanged(e);
		}

		#endregion

		#region Helpers

		internal static void AbortThread(Thread thread)
		{
			thread.Abort();
		}

		internal static void StartThread(Thread thread)
		{
			thread.IsBackground = true;
			thread.Start();
		}

		internal static void SignalWaitHandle(ManualResetEvent waitHandle)
		{
			waitHandle.Set();
		}

		internal static void InvokeOnControl(Control control, EventHandler handler)
		{
			try
			{
				if (control.IsHandleCreated && !control.IsDisposed)
				{
					control.Invoke(handler, control, EventArgs.Empty);
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}

		internal static int GetTickCount()
		{
			return Environment.TickCount;
		}

		internal static void TouchIdleCommand(OnIdleCommand command)
		{
			command.Touch();
		}

		internal static void ReleaseDisposable(object value)
		{
			Memory.DisposeObject(value);
		}

		private static Texture GetAssetTexture(LoadedAsset asset)
		{
			return asset.Texture;
		}

		internal static Form GetParentForm(Control control)
		{
			return control.FindForm();
		}

		internal static void AssignCurrentCamera(CameraCollection cameras, Camera camera)
		{
			cameras.SetCurrentCamera(camera);
		}

		internal static Camera GetCurrentCamera(CameraCollection cameras)
		{
			return cameras.CurrentCamera;
		}

		internal static void SetCameraFov(Camera camera, float fov)
		{
			camera.Fov = fov;
		}

		internal static void SetCameraAspectRatio(Camera camera, float aspectRatio)
		{
			camera.AspectRatio = aspectRatio;
		}

		internal static void SetItemPosition(Item item, Vector3 position)
		{
			item.Position = position;
		}

		internal static void SetItemRotation(Item item, Vector3 rotation)
		{
			item.Rotation = rotation;
		}

		internal static void SetItemScale(Item item, Vector3 scale)
		{
			item.Scale = scale;
		}

		internal static void SetItemAlpha(Item item, short alpha)
		{
			item.Alpha = alpha;
		}

		private short GetItemAlpha(Item item)
		{
			return item.Alpha;
		}

		private bool IsItemSelected(Item item)
		{
			return item.Selected;
		}

		internal static Camera.SwingBaseDefinitionStructure GetSwingBaseDefinition(Camera camera)
		{
			return camera.SwingBaseDefinition;
		}

		internal static bool ReadIsSwinging(Camera.SwingBaseDefinitionStructure definition)
		{
			return definition.IsSwinging;
		}

		internal static void AddSceneToShelves(ShelfCollection shelves, ItemRegistry scene)
		{
			shelves.Add(scene);
		}

		internal static void AddStepToFrame(Notifications.Frame.StepCollection steps, TweenStep step)
		{
			steps.Add(step);
		}

		internal static object GetLayoutFrame(ItemRegistry.FrameCollection layout, int index)
		{
			return layout[index];
		}

		internal static object GetFrameStep(Notifications.Frame.StepCollection steps, int index)
		{
			return steps[index];
		}

		internal static object GetStepFrame(TweenStep step)
		{
			return step.GetFrame();
		}

		internal static FilterCaps GetTextureFilterCaps(Capabilities capabilities)
		{
			return capabilities.TextureFilterCaps;
		}

		internal static void SetRenderStateValue(Device device, RenderState state, bool value)
		{
			device.SetRenderState(state, value);
		}

		internal static void SetSamplerStateValue(Device device, int sampler, SamplerState state, TextureFilter value)
		{
			device.SetSamplerState(sampler, state, value);
		}

		private void UnlockVertexBuffer(VertexBuffer buffer)
		{
			buffer.Unlock();
		}

		internal static object LoadEffectFromStream(Device device, Stream stream, ShaderFlags flags)
		{
			return Effect.FromStream(device, stream, flags);
		}

		/// <summary>
		/// Reads the room's model (a .x mesh) with its materials and textures.
		/// </summary>
		private Mesh LoadMeshWithMaterials(byte[] model, ref Material[] materials, ref Texture[] textures)
		{
			if (model == null)
			{
				return null;
			}

			Mesh loaded;

			using (MemoryStream stream = new MemoryStream(model))
			{
				loaded = (Mesh)LoadMeshFromStream(device, stream, MeshFlags.Managed);
			}

			ExtendedMaterial[] extendedMaterials = GetMeshMaterials(loaded);
			materials = new Material[extendedMaterials.Length];
			textures = new Texture[extendedMaterials.Length];

			for (int i = 0; i < extendedMaterials.Length; i++)
			{
				materials[i] = extendedMaterials[i].MaterialD3D;
			}

			return loaded;
		}

		private Color GetBlackColor()
		{
			return Color.Black;
		}

		private Color GetWhiteColor()
		{
			return Color.White;
		}

		/// <summary>The picture of a thumbnail whose image is not loaded yet.</summary>
		internal static object GetPlaceholderThumbnailImage()
		{
			return Properties.Resources.HoverThumnailPattern();
		}

		/// <summary>The picture of a thumbnail whose image could not be read.</summary>
		internal static object GetErrorThumbnailImage()
		{
			return Properties.Resources.ErrThumbnail();
		}

		/// <summary>The frame drawn over the thumbnail under the mouse.</summary>
		internal static object GetHoverFrameImage()
		{
			return Properties.Resources.HoverThumbnial();
		}

		internal static object GetJpegFormat()
		{
			return System.Drawing.Imaging.ImageFormat.Jpeg;
		}

		internal static object GetPngFormat()
		{
			return System.Drawing.Imaging.ImageFormat.Png;
		}

		#endregion
	}
}
