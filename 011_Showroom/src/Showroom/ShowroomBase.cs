using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SlimDX.Direct3D9;
using Dranefen.General;
using Dranefen.General.Threading;
using System.Drawing;
using System.Threading;
using App.Showroom.Inventory;
using App.Showroom.Shelves;

namespace Dranefen.Showroom
{
	partial class ShowroomBase : Control, ITextureManager
	{
		#region Constants

		private const string lightPositionKey = "LightPosition";
		private const string lightPowerKey = "LightPower";
		private const string cameraViewProjectionKey = "CameraViewProjection";
		private const string texturedKey = "Textured";
		private const string shadowedSceneKey = "ShadowedScene";
		private const string worldKey = "World";
		private const string colorKey = "Color";
		private const string alphaKey = "Alpha";
		private const string lightingKey = "Lighting";
		private const string coloredTextureKey = "ColoredTexture";

		#endregion

		#region Private Fields

		private OnIdleCommand idleCommand;
		private bool isDebuggerAttached;
		private bool showImagesTitles;
		private bool useThumbnailMipMapping;
		private float textureSizeFactor;
		private int thumbnailMipMappingLevel;
		private Font nameFont;
		private Font detailFont;
		/// <summary>
		/// Shared by every instance of the control and created once in the static constructor, so
		/// all showrooms in the process use the same Direct3D object.
		/// </summary>
		public static Direct3D Direct3D;
		private string lastError;
		private SlimDX.Direct3D9.Device device;
		private bool deviceLost;
		private PresentParameters presentParameters;
		private List<MultisampleType> multisampleCapabilities;
		private int AdapterOrdinal;
		private AdapterInformation adapterInfo;
		private bool MeshLoaded;
		private bool isSuspended;
		private bool isFullScreen;
		private bool isRunning;
		private ManualResetEvent renderEvent;
		private Light SceneLight;
		private Thread renderThread;
		private VertexBuffer vertexBuffer;
		private Rendering.VertexFormats.PositionNormalVertex[] Vertices;
		private ShelfCollection sceneHost;
		private BoardCollection boards;
		private ReferencedThumbnailCollection selectedThumbnails;
		private ReferencedBoardCollection selectedBoards;
		private ReferencedThumbnailCollection draggedItems;
		private ReferencedThumbnailCollection untexturedThumbnails;
		private List<string> fileList;
		private int frameCount;
		private bool isAnimating;
		private int fps;
		private SlimDX.Direct3D9.Mesh mesh;
		private Material[] Materials;
		private Texture[] ModelTextures;
		private Effect effect;
		private VertexDeclaration vertexDeclaration;
		private bool showSkyBox;
		private Texture placeholderThumbnailTexture;
		private Texture errorThumbnailTexture;
		private Texture skyBoxTexture;
		private Texture RightTexture;
		private Texture hoverFrameTexture;
		private Texture LeftTexture;
		private Texture selectedBoardTexture;
		private ThreadQueueManager loadQueue;
		private OnIdleCommand previewIdleCommand;
		private bool idleTouchPending;
		private int fadeAlpha;
		private int thumbnailsPreviewInitTime;
		private System.Drawing.Size boardSize;
		private Thumbnail activeThumbnail;
		private int centerX;
		private int centerY;
		private Sprite sprite;
		private SlimDX.Direct3D9.Texture backdropTexture;
		private ShowroomMenuStrip generalContextMenu;
		private ShowroomMenuStrip boardContextMenu;
		private ShowroomMenuStrip thumbnailContextMenu;
		private ThreadQueueManager initQueue;
		private System.Windows.Forms.Timer tickTimer;
		private ImagePreviewSizes imagePreviewSize;
		private bool fitBoardsWidthToScreen;
		private float maximalBoardRatio;
		private System.Windows.Forms.Timer previewTimer;
		private bool arrangePending;
		private bool isLassoing;
		private System.Drawing.Rectangle lassoRectangle;
		private System.Drawing.Point lassoStart;
		private Mesh floorMesh;
		private Mesh boardMesh;
		private Control parentControl;
		private DockStyle dockStyle;
		private Control hostControl;
		private Form fullScreenForm;
		private SlimDX.Direct3D9.Texture emptyTexture;
		private SlimDX.Direct3D9.Texture depthTexture;
		private Dictionary<int, LoadedAsset> previewCache;
		internal object dataContext;
		internal object loadingState;
		internal object drawLock;
		private object drawState;
		private object layoutState;
		private bool isInitialized;
		private bool hasLoadError;
		private Form mainForm;
		private ThreadQueueManager loaderQueue;
		private int columnCount;
		private int loadedThumbnails;
		private ReferencedThumbnailCollection visibleThumbnails;
		private ContextMenuShow generalContextShowing;
		private ContextMenuShow boardContextShowing;
		private ContextMenuShow thumbnailContextShowing;
		private PaintEventHandler paintHandler;
		private ItemEventHandler itemAddedHandler;
		private ItemEventHandler itemRemovedHandler;
		private ItemEventHandler itemCheckedHandler;
		private ItemEventHandler itemSelectedHandler;
		private ItemEventHandler itemDraggedHandler;
		private ItemEventHandler itemMovedHandler;
		private EventHandler loadCompletedHandler;
		private EventHandler boardsSelectionChangedHandler;
		private EventHandler closeHandler;
		private EventHandler completingLoadingTexturesHandler;
		private ProgressEventHandler loadingTexturesProgressChangedHandler;
		private BoardEventEventHandler thumbnailsCountChangedHandler;
		private BoardEventEventHandler boardAddedHandler;
		private BoardEventEventHandler focusChangedHandler;
		private EventHandler formationChangedHandler;
		private EventHandler formationRepositionedHandler;
		private EventHandler formationRotatedHandler;
		private EventHandler boardsClearedHandler;
		private BoardStateEventHandler boardStateCleaningHandler;
		private EventHandler enterHandler;
		private BoardEventEventHandler boardSelectedHandler;
		private BoardEventEventHandler thumbnailsInLevelCountChangedHandler;
		private BoardEventEventHandler boardDroppedHandler;
		private int dragStartIndex;
		private bool isDropPending;

		#endregion
		
		/// <summary>
		/// Runs once, before the type is first used. If the Direct3D constructor throws here, the
		/// runtime wraps the error in a TypeInitializationException and the whole type stays
		/// unusable for the rest of the process.
		/// </summary>
		static ShowroomBase()
		{
			Direct3D = new Direct3D();
		}

		private void InitializeControl()
		{
			// The control does all its own drawing. With Opaque plus AllPaintingInWmPaint the
			// background is never erased before a paint, which avoids a flash over the rendered
			// frame. ResizeRedraw invalidates the whole surface on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw, true);
			// The collection is given this control as its owner. The Boards property and the
			// BoardsFormation property both read and write through this instance.
			boards = new BoardCollection(this);
			// Only a starting value. ShowDeviceDiagnostics reads and overwrites this same field,
			// so the setter can change it later.
			isDebuggerAttached = System.Diagnostics.Debugger.IsAttached;
			// The loader queue is sized to the number of logical processors. On a four-core
			// machine it is constructed with 4.
			loaderQueue = new ThreadQueueManager(Environment.ProcessorCount);
			loaderQueue.AllThreadsCompleted += new EventHandler(HandleNoOp);
			// HandleIdle is the callback passed to this idle command, with 300 as its interval
			// argument.
			idleCommand = new OnIdleCommand(300, new EventHandler(HandleIdle));
			// If either font constructor throws, the catch replaces both fonts. nameFont and
			// detailFont therefore always come from the same branch.
			try
			{
				nameFont = new System.Drawing.Font(StringDecoder.DecodeBase64(""), 12, System.Drawing.FontStyle.Bold);
				detailFont = new System.Drawing.Font(StringDecoder.DecodeBase64("VgBlAHIAZABuAGEA"), 8);
			} catch
			{
				// GetDefaultFont's result is cast to FontFamily. If that object is of any other
				// type, this throws inside the catch, and the exception leaves InitializeControl.
				nameFont = new Font((System.Drawing.FontFamily)GetDefaultFont(), 12, System.Drawing.FontStyle.Bold);
				detailFont = new Font(FontFamily.GenericSansSerif, 8);
			}
		}

		/// <summary>
		/// This may be called off the UI thread. It then re-enters itself through Invoke and
		/// returns, so the update steps below only ever run on the thread that owns the control.
		/// </summary>
		private void HandleIdle(object sender, EventArgs e)
		{
			if(InvokeRequired)
			{
				// Invoke blocks the calling thread until the UI thread has finished the nested
				// call.
				Invoke(new EventHandler(HandleIdle));
				return;
			}
			
			// Every exception from either update step is routed to HandleDeviceLost, whatever its
			// actual cause.
			try
			{
				// The visible set is refreshed before the aspect-ratio fit runs.
				UpdateVisibleThumbnails();
				FitBoardsAspectRatio();
			} catch(Exception)
			{
				HandleDeviceLost();
			}
		}

		public int ThumbnailMipMappingLevel
		{
			get
			{
				return thumbnailMipMappingLevel;
			}
			set
			{
				thumbnailMipMappingLevel = value;
			}
		}

		public bool ShowDeviceDiagnostics
		{
			get
			{
				// Backed by the same field that InitializeControl seeds from Debugger.IsAttached.
				// Setting this overrides that snapshot.
				return isDebuggerAttached;
			}
			set
			{
				isDebuggerAttached = value;
			}
		}

		public bool ShowImagesTitles
		{
			get
			{
				return showImagesTitles;
			}
			set
			{
				showImagesTitles = value;
			}
		}

		[Browsable(false)]
		public float TextureSizeFactor
		{
			get
			{
				return textureSizeFactor;
			}
			set
			{
				// The comparison skips the static Thumbnail.InitializeFonts call when the same
				// factor is assigned again. Going from 1.0 to 1.0 does nothing; going from 1.0 to
				// 1.5 re-initializes the fonts with 1.5.
				if(textureSizeFactor != value)
				{
					textureSizeFactor = value;
					Thumbnail.InitializeFonts(value);
				}
			}
		}

		public bool UseThumbnailMipMapping
		{
			get
			{
				return useThumbnailMipMapping;
			}
			set
			{
				useThumbnailMipMapping = value;
			}
		}

		/// <summary>
		/// Dimensions come from the current Boards settings: width and depth from the helper
		/// methods, height from BoardHeight. Call this again after any of these change so the mesh
		/// matches.
		/// </summary>
		internal void RebuildBoardsMesh()
		{
			try
			{
				// The old mesh is disposed first. If the create call below then throws, boardMesh
				// still references the disposed mesh until a later rebuild succeeds, and the
				// failure is handed to HandleDeviceLost.
				Dranefen.General.Memory.DisposeObject(boardMesh);
				boardMesh = (Mesh)CreateBoxMesh(device, GetBoardWidth(Boards), Boards.BoardHeight, GetBoardDepth(Boards));
			} catch
			{
				HandleDeviceLost();
			}
		}

		[Browsable(false)]
		public bool ShadersSupported
		{

			get
			{
				// Reports the MeshLoaded flag.
				return MeshLoaded;
			}
		}

		[Browsable(false)]
		public List<MultisampleType> MultisampleCapabilities
		{

			get
			{
				// Returns a new list each time, so callers can change their copy without touching
				// the stored capabilities. If the field is null, the List constructor throws
				// ArgumentNullException.
				return new List<MultisampleType>(multisampleCapabilities);
			}
		}

		[Browsable(false)]
		public SlimDX.Direct3D9.Device Device
		{
			get
			{
				return device;
			}
		}

		[Browsable(false)]
		internal ShelfCollection Scene
		{
			get
			{
				return sceneHost;
			}
		}

		[Browsable(false)]
		public BoardCollection Boards
		{
			get
			{
				return boards;
			}
		}

		[Browsable(false)]
		public ReferencedThumbnailCollection SelectedThumbnails
		{
			get
			{
				return selectedThumbnails;
			}
		}

		[Browsable(false)]
		public ReferencedBoardCollection SelectedBoards
		{
			get
			{
				return selectedBoards;
			}
		}

		[Browsable(false)]
		public ReferencedThumbnailCollection DraggedItems
		{
			get
			{
				return draggedItems;
			}
		}

		[Browsable(false)]
		public ReferencedThumbnailCollection UntexturedThumbnails
		{
			get
			{
				return untexturedThumbnails;
			}
		}

		[Browsable(false)]
		public List<string> FileList
		{
			get
			{
				return fileList;
			}
		}

		[Browsable(false)]
		public bool IsAnimating
		{
			get
			{
				return isAnimating;
			}
		}

		[Browsable(false)]
		public bool IsLassoing
		{
			get
			{
				return isLassoing;
			}
		}

		[Browsable(false)]
		public bool IsDragging
		{
			get
			{
				// Derived, not stored: dragging is true exactly while DraggedItems holds at least
				// one thumbnail.
				return DraggedItems.Count > 0;
			}
		}

		[Browsable(false)]
		public bool IsSwinging
		{
			get
			{
				// Evaluated against whichever camera is current at the time of the call.
				return IsSwingEnabled(CurrentCamera);
			}
		}

		[Browsable(false)]
		public Camera CurrentCamera
		{

			get
			{
				// The scene's resolved context must be an ItemRegistry, otherwise the cast throws
				// InvalidCastException. The camera returned is the registry's current camera at
				// the moment of the call.
				return ((ItemRegistry)ResolveContext(Scene)).Cameras.CurrentCamera;
			}
		}

		[Browsable(false)]
		public bool IsFullScreen
		{
			get
			{
				return isFullScreen;
			}
		}

		[Browsable(false)]
		public Thumbnail HoverThumbnail
		{
			get
			{
				return activeThumbnail;
			}
		}

		[Browsable(false)]
		public bool Initialized
		{
			get
			{
				return isInitialized;
			}
		}

		[Browsable(false)]
		public bool Initializing
		{
			get
			{
				// Returns the hasLoadError field.
				return hasLoadError;
			}
		}

		[Browsable(false)]
		public MultisampleType MultiSample
		{

			get
			{
				// Before presentation parameters exist this reports None, not a stored value.
				return (presentParameters != null) ? presentParameters.Multisample : MultisampleType.None;
			}
			set
			{
				// Ignored when there are no presentation parameters or when the value is
				// unchanged. Otherwise the parameters are updated first and the device is reset
				// afterwards, so the reset picks up the new sample type.
				if(presentParameters != null && value != presentParameters.Multisample)
				{
					SetMultisample(presentParameters, value);
					ResetDevice();
				}
			}
			
		}

		/// <summary>
		/// DefaultValue only drives designer serialization and Reset. It does not assign the field,
		/// so fps keeps whatever value it was given in code.
		/// </summary>
		[DefaultValue(100)]
		public int Fps
		{
			get
			{
				return fps;
			}
			set
			{
				fps = value;
			}
		}

		[DefaultValue(500)]
		public int ThumbnailsPreviewInitTime
		{
			get
			{
				return thumbnailsPreviewInitTime;
			}
			set
			{
				thumbnailsPreviewInitTime = value;
				// The value is pushed straight into previewIdleCommand. Setting this before that
				// command exists throws NullReferenceException.
				previewIdleCommand.Interval = value;
			}
		}

		[DefaultValue((ShowroomMenuStrip)null)]
		public ShowroomMenuStrip GeneralContextMenu
		{
			get
			{
				return generalContextMenu;
			}
			set
			{
				generalContextMenu = value;
			}
		}

		/// <summary>
		/// Gets or sets the context menu strip for a board.
		/// </summary>
		[DefaultValue(null)]
		public ShowroomMenuStrip BoardContextMenu
		{
			get
			{
				return boardContextMenu;
			}
			set
			{
				boardContextMenu = value;
			}
		}

		/// <summary>
		/// Gets or sets the context menu strip for a thumbnail.
		/// </summary>
		[DefaultValue(null)]
		public ShowroomMenuStrip ThumbnailContextMenu
		{
			get
			{
				return thumbnailContextMenu;
			}
			set
			{
				thumbnailContextMenu = value;
			}
		}

		/// <summary>
		/// Gets or sets if the boards are fitted to the screen width.
		/// </summary>
		[DefaultValue(true)]
		public bool FitBoardsWidthToScreen
		{
			get
			{
				return fitBoardsWidthToScreen;
			}
			set
			{
				fitBoardsWidthToScreen = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximal aspect ratio of the board.
		/// </summary>
		[DefaultValue(1.33f)]
		public float MaximalBoardRatio
		{
			get
			{
				return maximalBoardRatio;
			}
			set
			{
				maximalBoardRatio = value;
			}
		}

		/// <summary>
		/// Gets or sets the formation type in which boards are displayed.
		/// </summary>
		[DefaultValue(BoardCollection.FormationTypes.Cylinder)]
		public BoardCollection.FormationTypes BoardsFormation
		{
			get
			{
				return Boards.Formation;
			}
			set
			{
				Boards.Formation = value;
			}
		}

		/// <summary>
		/// Gets or sets if the image preview is active.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowImagePreview
		{
			get
			{
				// Backed by idleTouchPending; the property and that field are the same state.
				return idleTouchPending;
			}
			set
			{
				idleTouchPending = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of images in the preview.
		/// </summary>
		[DefaultValue(ImagePreviewSizes.Large)]
		public ImagePreviewSizes ImagePreviewSize
		{
			get
			{
				return imagePreviewSize;
			}
			set
			{
				imagePreviewSize = value;
			}
		}

		
		/// <summary>
		/// Gets or sets if the board backing (sky box) is visible.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowSkyBox
		{
			get
			{
				return showSkyBox;
			}
			set
			{
				// UpdateScene runs on every assignment, even when the value is unchanged.
				showSkyBox = value;
				UpdateScene();
			}
		}

		/// <summary>
		/// Hidden from the designer and from IntelliSense. The getter and setter just pass through
		/// to the base control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		/// <summary>
		/// Hidden the same way as ContextMenuStrip; this also passes straight through to the base.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Windows.Forms.ContextMenu ContextMenu
		{
			get
			{
				return base.ContextMenu;
			}
			set
			{
				base.ContextMenu = value;
			}
		}

		/// <summary>
		/// Expects previewTimer and tickTimer to have been created already, or the first access
		/// throws NullReferenceException. Only tickTimer is started here. previewTimer gets its 10
		/// interval and its AnimateArrangement handler but stays stopped.
		/// </summary>
		private void InitializeTimers()
		{
			previewTimer.Interval = 10;
			previewTimer.Tick += new EventHandler(AnimateArrangement);
			tickTimer.Tick += new EventHandler(HandleTick);
			// The interval is set after the handler is attached but before Start, so the first
			// tick already uses 300.
			tickTimer.Interval = 300;
			tickTimer.Start();
			// ResetPreviewFade is registered against previewIdleCommand, whose interval the
			// ThumbnailsPreviewInitTime setter controls.
			AddIdleHandler(previewIdleCommand, new EventHandler(ResetPreviewFade));
		}
	}
}
