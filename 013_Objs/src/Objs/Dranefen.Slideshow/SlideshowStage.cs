using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.Slideshow.Engines;
using Dranefen.Thumbnails;

namespace Dranefen.Slideshow
{
	/// <summary>
	/// The control that plays a slideshow: it keeps the slides and the current one, times them while playing,
	/// works out each transition's placement and has its engine paint them.
	/// </summary>
	public class SlideshowStage : Control
	{
		private const int TickInterval = 40;

		private EngineType engineType = EngineType.GDI;
		private ISlideshowEngine engine;
		private Brush backgroundBrush = Brushes.Black;
		private ThumbnailFitTypes imageFitType = ThumbnailFitTypes.Uniform;
		private Size stageSize;
		private SlideCollection slides = new SlideCollection();
		private int currentSlideIndex = -1;
		private int previousSlideIndex = -1;
		private int slideStart;
		private bool isPlaying;
		private bool allowPlaying;
		private Timer timer = new Timer();
		private Random random = new Random();
		private TransitionType currentTransition;

		private bool fullScreen;
		private Form fullScreenForm;
		private Control fullScreenControl;
		private Control fullScreenParent;
		private int fullScreenIndex;
		private DockStyle fullScreenDock;

		private Control controlsPanel;
		private bool anchorControlsPanels = true;

		public event EventHandler AllowPlayingChanged;
		public event EventHandler Playing;
		public event EventHandler Stopped;
		public event EventHandler<ContextEventArgs> ContextMenuShowing;
		public event EventHandler ControlsPanelAnchorChanged;
		public event EventHandler CurrentSlideChanged;
		public event EventHandler ControlPanelShow;
		public event EventHandler FullScreenModeChanged;

		public SlideshowStage()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			timer.Interval = TickInterval;
			timer.Tick += new EventHandler(OnTick);
			slides.Changed += new EventHandler(OnSlidesChanged);
		}

		#region Properties

		[DefaultValue(EngineType.GDI)]
		public EngineType EngineType
		{
			get { return engineType; }
			set { engineType = value; }
		}

		[Browsable(false)]
		public ISlideshowEngine Engine
		{
			get { return engine; }
		}

		[Browsable(false)]
		public Brush BackgroundBrush
		{
			get { return backgroundBrush; }
			set { backgroundBrush = value; Invalidate(); }
		}

		public ThumbnailFitTypes ImageFitType
		{
			get { return imageFitType; }
			set { imageFitType = value; }
		}

		/// <summary>
		/// Gets or sets the size the images are fitted to (the screen's in full screen).
		/// </summary>
		public Size StageSize
		{
			get { return stageSize; }
			set { stageSize = value; }
		}

		[Browsable(false)]
		public SlideCollection Slides
		{
			get { return slides; }
		}

		[Browsable(false)]
		public int CurrentSlideIndex
		{
			get { return currentSlideIndex; }
		}

		[Browsable(false)]
		public bool IsPlaying
		{
			get { return isPlaying; }
		}

		/// <summary>
		/// Gets whether there is something to play (more than one slide).
		/// </summary>
		[Browsable(false)]
		public bool AllowPlaying
		{
			get { return allowPlaying; }
		}

		[Browsable(false)]
		public bool FullScreen
		{
			get { return fullScreen; }
		}

		/// <summary>
		/// Gets or sets the panel of the slideshow's buttons.
		/// </summary>
		public Control ControlsPanel
		{
			get { return controlsPanel; }
			set { controlsPanel = value; }
		}

		/// <summary>
		/// Gets or sets whether the buttons' panel stays docked under the stage; detached, it shows when the mouse
		/// comes near the bottom.
		/// </summary>
		public bool AnchorControlsPanels
		{
			get { return anchorControlsPanels; }
			set
			{
				if (anchorControlsPanels == value)
				{
					return;
				}

				anchorControlsPanels = value;

				if (controlsPanel != null)
				{
					controlsPanel.Visible = value;
				}

				if (ControlsPanelAnchorChanged != null)
				{
					ControlsPanelAnchorChanged(this, EventArgs.Empty);
				}
			}
		}

		[Browsable(false)]
		public bool ControlPanelVisible
		{
			get { return (controlsPanel != null) && controlsPanel.Visible; }
		}

		#endregion

		#region Engine

		/// <summary>
		/// Creates the engine of the engine type: Direct3D's, or GDI+'s (Best takes Direct3D's only when the adapter
		/// processes vertices itself).
		/// </summary>
		public void InitializeEngine()
		{
			if (engine != null)
			{
				engine.FinalizeEngine();
			}

			if (engineType == EngineType.DirectX || (engineType == EngineType.Best && HasHardwareAdapter()))
			{
				engine = new DirectXEngine();
			}
			else
			{
				engine = new GdiPlusEngine();
			}

			engine.PaintSurface = this;
			engine.ImageFitType = imageFitType;
			engine.InitializeEngine();
			Invalidate();
		}

		private static bool HasHardwareAdapter()
		{
			SlimDX.Direct3D9.Capabilities caps = SlimDX.Direct3D9.Direct3D.GetDeviceCaps(0, SlimDX.Direct3D9.DeviceType.Hardware);
			return (caps.DeviceCaps & SlimDX.Direct3D9.DeviceCaps.HWTransformAndLight) != 0;
		}

		public void SetDoubleBuffer(bool doubleBuffer)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, doubleBuffer);
		}

		public void SetEngineImageFitType(ThumbnailFitTypes fitType)
		{
			imageFitType = fitType;

			if (engine != null)
			{
				engine.ImageFitType = fitType;
				engine.ReprocessResources();
			}

			Invalidate();
		}

		public void ClearEngineResources()
		{
			if (engine != null)
			{
				engine.ClearResources();
			}

			Invalidate();
		}

		#endregion

		#region Playing

		public void Play()
		{
			if (!allowPlaying || isPlaying)
			{
				return;
			}

			isPlaying = true;

			if (currentSlideIndex < 0)
			{
				SkipTo(0);
			}

			slideStart = Environment.TickCount;
			timer.Start();

			if (Playing != null)
			{
				Playing(this, EventArgs.Empty);
			}
		}

		public void Stop()
		{
			if (!isPlaying)
			{
				return;
			}

			isPlaying = false;

			if (Stopped != null)
			{
				Stopped(this, EventArgs.Empty);
			}
		}

		public void FirstSlide()
		{
			SkipTo(0);
		}

		public void LastSlide()
		{
			SkipTo(slides.Count - 1);
		}

		public void NextSlide()
		{
			SkipTo((currentSlideIndex + 1) % Math.Max(1, slides.Count));
		}

		public void PreviousSlide()
		{
			SkipTo((currentSlideIndex <= 0) ? slides.Count - 1 : currentSlideIndex - 1);
		}

		/// <summary>
		/// Shows the slide of an image file, if the slideshow holds one.
		/// </summary>
		public void SkipTo(string imagePath)
		{
			string wanted = System.IO.Path.GetFullPath(imagePath);

			for (int i = 0; i < slides.Count; i++)
			{
				if (string.Equals(System.IO.Path.GetFullPath(slides[i].ImagePath), wanted, StringComparison.OrdinalIgnoreCase))
				{
					SkipTo(i);
					return;
				}
			}
		}

		/// <summary>
		/// Shows a slide, brought in by its transition.
		/// </summary>
		public void SkipTo(int index)
		{
			if (index < 0 || index >= slides.Count)
			{
				return;
			}

			previousSlideIndex = currentSlideIndex;
			currentSlideIndex = index;
			slideStart = Environment.TickCount;
			currentTransition = slides[index].ImageTransition;

			if (currentTransition == TransitionType.Random)
			{
				currentTransition = (TransitionType)random.Next((int)TransitionType.Random);
			}

			if (engine != null)
			{
				engine.PreProcessImage(slides[index].ImagePath);
			}

			timer.Start();
			Invalidate();

			if (CurrentSlideChanged != null)
			{
				CurrentSlideChanged(this, EventArgs.Empty);
			}
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (currentSlideIndex < 0)
			{
				return;
			}

			Slide slide = slides[currentSlideIndex];
			int elapsed = Environment.TickCount - slideStart;

			if (elapsed <= slide.TransitionTime + TickInterval)
			{
				Invalidate();
			}

			if (isPlaying)
			{
				if (elapsed >= slide.TransitionTime + slide.Time)
				{
					NextSlide();
				}
			}
			else if (elapsed > slide.TransitionTime + TickInterval)
			{
				timer.Stop();
			}
		}

		private void OnSlidesChanged(object sender, EventArgs e)
		{
			bool allow = slides.Count > 1;

			if (currentSlideIndex >= slides.Count)
			{
				currentSlideIndex = -1;
				previousSlideIndex = -1;
			}

			if (!allow)
			{
				Stop();
			}

			if (allow != allowPlaying)
			{
				allowPlaying = allow;

				if (AllowPlayingChanged != null)
				{
					AllowPlayingChanged(this, EventArgs.Empty);
				}
			}

			Invalidate();
		}

		#endregion

		#region Painting

		/// <summary>
		/// Gets how far the current slide's transition has gone, 0 to 1.
		/// </summary>
		[Browsable(false)]
		public float TransitionProgress
		{
			get
			{
				if (currentSlideIndex < 0)
				{
					return 0f;
				}

				int transitionTime = slides[currentSlideIndex].TransitionTime;

				if (transitionTime <= 0)
				{
					return 1f;
				}

				return Math.Min(1f, (float)(Environment.TickCount - slideStart) / transitionTime);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (engine == null)
			{
				e.Graphics.FillRectangle(backgroundBrush, ClientRectangle);
				return;
			}

			engine.PrePaint(e);
			engine.PaintBackground(e, backgroundBrush);

			if (currentSlideIndex >= 0)
			{
				float progress = TransitionProgress;
				Slide slide = slides[currentSlideIndex];

				if (progress < 1f && previousSlideIndex >= 0 && previousSlideIndex < slides.Count && previousSlideIndex != currentSlideIndex)
				{
					engine.PaintImage(e, slides[previousSlideIndex].ImagePath, Point.Empty, (int)(255 * (1f - progress)), 1f, 0f);
				}

				Point position;
				int alpha;
				float zoom;
				float angle;
				GetPlacement(currentTransition, progress, out position, out alpha, out zoom, out angle);
				engine.PaintImage(e, slide.ImagePath, position, alpha, zoom, angle);

				if (!string.IsNullOrEmpty(slide.Text))
				{
					GetPlacement(slide.TextTransition == TransitionType.Random ? TransitionType.Fade : slide.TextTransition, progress, out position, out alpha, out zoom, out angle);
					engine.PaintText(e, slide.Text, slide.Font ?? Font, Color.FromArgb(alpha, slide.FontColor), slide.TextRelativePosition, true, Color.Black, new Point(1, 1), zoom, angle);
				}
			}

			engine.PostPaint(e);
		}

		/// <summary>
		/// Works out where a transition has brought a slide: its offset from its place, alpha, zoom and angle.
		/// </summary>
		private void GetPlacement(TransitionType transition, float progress, out Point position, out int alpha, out float zoom, out float angle)
		{
			float rest = 1f - progress;

			position = Point.Empty;
			alpha = 255;
			zoom = 1f;
			angle = 0f;

			switch (transition)
			{
				case TransitionType.Fade:
					alpha = (int)(255 * progress);
					break;
				case TransitionType.FadeAndZoom:
					alpha = (int)(255 * progress);
					zoom = 0.5f + 0.5f * progress;
					break;
				case TransitionType.FadeAndZoomRotate:
					alpha = (int)(255 * progress);
					zoom = 0.5f + 0.5f * progress;
					angle = rest * (float)Math.PI / 2f;
					break;
				case TransitionType.LeftEntrance:
				case TransitionType.LeftDoor:
					position = new Point((int)(-Width * rest), 0);
					break;
				case TransitionType.RightEntrance:
				case TransitionType.RightDoor:
					position = new Point((int)(Width * rest), 0);
					break;
				case TransitionType.TopEntrance:
				case TransitionType.TopDoor:
					position = new Point(0, (int)(-Height * rest));
					break;
				case TransitionType.BottomEntrance:
				case TransitionType.BottomDoor:
					position = new Point(0, (int)(Height * rest));
					break;
			}
		}

		#endregion

		#region Full screen, mouse

		/// <summary>
		/// Shows a control (the stage's panel) alone on the whole screen.
		/// </summary>
		public void EnterFullScreen(Control control)
		{
			if (fullScreen)
			{
				return;
			}

			fullScreenControl = control;
			fullScreenParent = control.Parent;
			fullScreenIndex = fullScreenParent.Controls.GetChildIndex(control);
			fullScreenDock = control.Dock;

			fullScreenForm = new Form();
			fullScreenForm.FormBorderStyle = FormBorderStyle.None;
			fullScreenForm.ShowInTaskbar = false;
			fullScreenForm.BackColor = Color.Black;
			fullScreenForm.Bounds = Screen.FromControl(this).Bounds;
			fullScreenForm.KeyPreview = true;
			fullScreenForm.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Escape)
				{
					ExitFullScreen();
				}
			};

			fullScreenParent.Controls.Remove(control);
			fullScreenForm.Controls.Add(control);
			control.Dock = DockStyle.Fill;

			fullScreen = true;
			fullScreenForm.Show(FindFormOf(fullScreenParent));
			Focus();

			OnFullScreenModeChanged();
		}

		public void ExitFullScreen()
		{
			if (!fullScreen)
			{
				return;
			}

			fullScreen = false;
			fullScreenForm.Controls.Remove(fullScreenControl);
			fullScreenParent.Controls.Add(fullScreenControl);
			fullScreenParent.Controls.SetChildIndex(fullScreenControl, fullScreenIndex);
			fullScreenControl.Dock = fullScreenDock;
			fullScreenForm.Close();
			fullScreenForm = null;
			ShowCursor();

			OnFullScreenModeChanged();
		}

		private static Form FindFormOf(Control control)
		{
			return (control is Form) ? (Form)control : control.FindForm();
		}

		private void OnFullScreenModeChanged()
		{
			if (engine != null)
			{
				engine.OnFullScreenModeChanged();
			}

			if (FullScreenModeChanged != null)
			{
				FullScreenModeChanged(this, EventArgs.Empty);
			}

			Invalidate();
		}

		public void ShowCursor()
		{
			Cursor = Cursors.Default;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			ShowCursor();

			if (!anchorControlsPanels && controlsPanel != null && !controlsPanel.Visible && e.Y > Height - controlsPanel.Height)
			{
				controlsPanel.Visible = true;
				controlsPanel.BringToFront();

				if (ControlPanelShow != null)
				{
					ControlPanelShow(this, EventArgs.Empty);
				}
			}
			else if (!anchorControlsPanels && controlsPanel != null && controlsPanel.Visible && e.Y < Height - controlsPanel.Height * 2)
			{
				controlsPanel.Visible = false;
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();

			if (e.Button == MouseButtons.Right && ContextMenuShowing != null)
			{
				ContextMenuShowing(this, new ContextEventArgs(e.Location));
			}

			base.OnMouseDown(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();

				if (engine != null)
				{
					engine.FinalizeEngine();
				}
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
