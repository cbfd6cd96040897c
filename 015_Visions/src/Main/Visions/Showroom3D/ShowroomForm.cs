/*
 * Hosts a slideshow stage in a skinned form with a controls panel, a position trackbar and a
 * context menu, all driving the shared `slideshow` object. The constructor reads size, engine,
 * background, fit type and full-screen settings from `ViewerConfiguration`, starts the engine,
 * loads the slides and can skip to a named slide. Playing is held back until `OnLoad`. The
 * `updatingTrackBar` flag guards trackbar writes and slide jumps so that user scrolling and
 * slide-change events do not echo back into each other. Closing the form saves the configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.Global;
using Dranefen.Slideshow;
using Dranefen.GUI;
using Dranefen.Thumbnails;
using ContextEventArgs = Dranefen.Slideshow.ContextEventArgs;
using Panel = System.Windows.Forms.Panel;

public sealed partial class SlideshowForm : SkinnedForm
{
    /// <summary>
    /// Set by `CloseSlideshow` and reset by `ShowSlideshowDialog`, which checks it after entering
    /// full screen so that a close during that step skips `ShowDialog`.
    /// </summary>
    private bool closing;
    /// <summary>
    /// Reentrancy guard, true only while this form itself moves the trackbar or skips slides; the
    /// handlers below return early while it is set.
    /// </summary>
    private bool updatingTrackBar;
    /// <summary>
    /// Stored by the constructor and read once in `OnLoad`.
    /// </summary>
    private bool playOnLoad;

    private System.ComponentModel.IContainer components;
    public SlideshowStage slideshow;

    private ContextMenuStrip stageContextMenu;
    private ToolStripMenuItem playMenuItem;
    private ToolStripMenuItem stopMenuItem;
    private ToolStripSeparator playSeparator;
    private ToolStripMenuItem previousMenuItem;
    private ToolStripMenuItem nextMenuItem;
    private ToolStripSeparator navigationSeparator;
    private ToolStripMenuItem closeMenuItem;
    private ToolStripMenuItem enterFullScreenMenuItem;
    private ToolStripMenuItem exitFullScreenMenuItem;
    private ToolStripSeparator fullScreenSeparator;
    private SimplePanel controlsPanel;
    private IconButton fullScreenButton;
    private IconButton nextButton;
    private IconButton previousButton;
    private IconButton playButton;
    private Dranefen.GUI.Components.ToolTip toolTip;
    private HorizontalTrackBar positionTrackBar;
    public Panel stagePanel;
    private Separator separator;
    private IconButton anchorButton;
    private ToolStripMenuItem firstMenuItem;
    private ToolStripMenuItem lastMenuItem;
    private IconButton lastButton;
    private IconButton firstButton;
    private ToolStripMenuItem imageFitMenuItem;
    private ToolStripMenuItem uniformMenuItem;
    private ToolStripMenuItem zoomMenuItem;
    private ToolStripMenuItem stretchMenuItem;
    private ToolStripMenuItem fitMenuItem;
    private ToolStripSeparator imageFitSeparator;

    /// <summary>
    /// Builds the designer controls, including `slideshow`, so that the public constructor can
    /// configure them after chaining here.
    /// </summary>
    private SlideshowForm()
    {
        InitializeComponent();
    }

    public SlideshowForm(string[] slides, string skipToSlide, bool startPlayOnLoad)
        : this()
    {
        Size = new Size(ViewerConfiguration.Settings.GetSlideshowWidth(), ViewerConfiguration.Settings.GetSlideshowHeight());

        // Engine type
        slideshow.EngineType = ViewerConfiguration.Settings.GetSlideshowEngine();
        // A new brush is created from the stored colour on each construction.
        slideshow.BackgroundBrush = new SolidBrush(ViewerConfiguration.Settings.GetSlideshowBackColor());

        // Image fit type
        slideshow.ImageFitType = ViewerConfiguration.Settings.GetSlideshowImageFitType();

        // Stage size
        if (ViewerConfiguration.Settings.GetSlideshowFullScreen())
            slideshow.StageSize = Screen.PrimaryScreen.Bounds.Size;
        else
            slideshow.StageSize = slideshow.Size;

        // If engine start-up throws anything, the engine falls back to GDI and starts again; an
        // exception from the second attempt reaches the caller.
        try
        {
            slideshow.InitializeEngine();
        }
        catch
        {
            slideshow.EngineType = EngineType.GDI;
            slideshow.InitializeEngine();
        }

        // The show-file-names setting is passed as `loadEXIF`, so when it is on, each slide is
        // captioned with its own path.
        LoadSlides(slides,
            ViewerConfiguration.Settings.GetSlideshowShowFileNames(),
            ViewerConfiguration.Settings.GetSlideshowPhotoTransition(), ViewerConfiguration.Settings.GetSlideshowTextTransition(),
            ViewerConfiguration.Settings.GetSlideshowSlideDuration(), ViewerConfiguration.Settings.GetSlideshowTransitionDuration());

        // A null or empty name leaves the slideshow on the slide it had after loading.
        if (!string.IsNullOrEmpty(skipToSlide))
            slideshow.SkipTo(skipToSlide);

        playOnLoad = startPlayOnLoad;
    }

    private void PlayMenuItem_Click(object sender, EventArgs e)
    {
        slideshow.Play();
    }

    private void StopMenuItem_Click(object sender, EventArgs e)
    {
        slideshow.Stop();
    }

    private void LastMenuItem_Click(object sender, EventArgs e)
    {
        slideshow.LastSlide();
    }

    private void NextMenuItem_Click(object sender, EventArgs e)
    {
        slideshow.NextSlide();
    }

    private void CloseMenuItem_Click(object sender, EventArgs e)
    {
        CloseSlideshow();
    }

    private void NextButton_Click(object sender, EventArgs e)
    {
        slideshow.NextSlide();
    }

    private void FirstButton_Click(object sender, EventArgs e)
    {
        slideshow.FirstSlide();
    }

    private void LastButton_Click(object sender, EventArgs e)
    {
        slideshow.LastSlide();
    }

    /// <summary>
    /// One button toggles between the two states, using `IsPlaying` at the moment of the click.
    /// </summary>
    private void PlayButton_Click(object sender, EventArgs e)
    {
        if (slideshow.IsPlaying)
            slideshow.Stop();
        else
            slideshow.Play();
    }

    private void PositionTrackBar_TrackScrolling(object sender, EventArgs e)
    {
        SkipToTrackBarPosition();
    }

    /// <summary>
    /// Play and Stop are never both visible, and both are hidden along with their separator when
    /// `AllowPlaying` is false; the full-screen entries likewise show only the one that applies.
    /// </summary>
    private void Slideshow_ContextMenuShowing(object sender, ContextEventArgs e)
    {
        playMenuItem.Visible = !slideshow.IsPlaying && slideshow.AllowPlaying;
        stopMenuItem.Visible = slideshow.IsPlaying && slideshow.AllowPlaying;
        playSeparator.Visible = slideshow.AllowPlaying;

        enterFullScreenMenuItem.Visible = !slideshow.FullScreen;
        exitFullScreenMenuItem.Visible = slideshow.FullScreen;

        Focus();
        slideshow.ShowCursor();
    }

    private void Slideshow_PlayingStateChanged(object sender, EventArgs e)
    {
        // Returns early while the form is disposing, so its buttons and tooltip are not touched
        // during teardown.
        if (Disposing)
            return;

        playButton.Image = slideshow.IsPlaying ? ButtonIcons.Pause() : ButtonIcons.Play();
        // The tooltip text is picked to match the icon: one string while playing, the other while
        // stopped.
        toolTip.SetToolTip(playButton, slideshow.IsPlaying ? StringDecryptor.DecryptString(-949705250) : StringDecryptor.DecryptString(-949705237));

        if (updatingTrackBar)
            return;

        // The range is refreshed when playing starts, e.g. 5 slides give a trackbar from 0 to 4.
        if (slideshow.IsPlaying)
        {
            updatingTrackBar = true;
            positionTrackBar.Minimum = 0;
            positionTrackBar.Maximum = slideshow.Slides.Count - 1;
            updatingTrackBar = false;
        }
    }

    private void Slideshow_CurrentSlideChanged(object sender, EventArgs e)
    {
        if (updatingTrackBar)
            return;

        updatingTrackBar = true;
        // The value is only written while the control panel is visible;
        // `Slideshow_ControlPanelShow` catches up when the panel appears.
        if (slideshow.ControlPanelVisible)
            positionTrackBar.Value = slideshow.CurrentSlideIndex;
        updatingTrackBar = false;
    }

    private void Slideshow_ControlsPanelAnchorChanged(object sender, EventArgs e)
    {
        anchorButton.Image = !slideshow.AnchorControlsPanels ? ButtonIcons.ControlPanelDetached() : ButtonIcons.ControlPanelAttached();
    }

    private void ToggleFullScreen_Invoke(object sender, EventArgs e)
    {
        ToggleFullScreen();
    }

    /// <summary>
    /// Entering full screen hands `stagePanel` to the slideshow; leaving needs no argument.
    /// </summary>
    private void ToggleFullScreen()
    {
        if (slideshow.FullScreen)
            slideshow.ExitFullScreen();
        else
            slideshow.EnterFullScreen(stagePanel);
    }

    /// <summary>
    /// Ignored while the form is already moving the trackbar. The flag is set around `SkipTo`, so
    /// the resulting `CurrentSlideChanged` does not write the value back mid-scroll.
    /// </summary>
    private void SkipToTrackBarPosition()
    {
        if (updatingTrackBar)
            return;

        updatingTrackBar = true;
        slideshow.SkipTo(positionTrackBar.Value);
        updatingTrackBar = false;
    }

    protected override void OnLoad(EventArgs e)
    {
        // Full screen is entered here only when both play-on-load and the full-screen setting are
        // on.
        if (playOnLoad)
        {
            slideshow.Play();
            if (ViewerConfiguration.Settings.GetSlideshowFullScreen())
                ToggleFullScreen();
        }

        base.OnLoad(e);
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // The configuration is saved after the base closing handlers have run.
        base.OnClosing(e);
        ViewerConfiguration.Settings.SaveConfiguration();
    }

    internal void UpdateNavigationButtons()
    {
        // Navigation needs at least two slides, so with 0 or 1 slides all six controls, including
        // play and the trackbar, are disabled.
        bool sensitive = slideshow.Slides.Count > 1;

        playButton.Enabled = positionTrackBar.Enabled = previousButton.Enabled = firstButton.Enabled = nextButton.Enabled = lastButton.Enabled = sensitive;
    }

    internal void LoadSlides(string[] skinSlides, bool loadEXIF, TransitionType photoTrans, TransitionType textTrans, int msPhotoDuration, int msPhotoTransDuration)
    {
        // A null array keeps the current slides but still refreshes the buttons. Any other array,
        // even an empty one, replaces every slide.
        if (skinSlides != null)
        {
            slideshow.Slides.Clear();

            foreach (string imagePath in skinSlides)
            {
                Slide slide = new Slide();
                // Every slide gets the same display and transition durations, in milliseconds.
                slide.Time = msPhotoDuration;
                slide.TransitionTime = msPhotoTransDuration;
                slide.ImagePath = imagePath;
                slide.SetImageTransitionType(photoTrans);

                if (loadEXIF)
                {
                    slide.Text = imagePath;
                    slide.Font = new Font(StringDecryptor.DecryptString(-949655397), 10f, FontStyle.Bold);
                    // The caption sits 2% of the stage width and height in from the top-left
                    // corner.
                    slide.TextRelativePosition = new PointF(0.02f, 0.02f);
                    slide.SetTextTransitionType(textTrans);
                    slide.FontColor = Color.White;
                }

                slideshow.Slides.Add(slide);
            }
        }

        UpdateNavigationButtons();
    }

    internal void ShowSlideshow(bool fullScreen)
    {
        ShowSlideshowDialog(null, fullScreen);
    }

    /// <summary>
    /// A null owner shows the dialog without an owner. `ShowDialog` blocks until the form closes.
    /// </summary>
    internal void ShowSlideshowDialog(Control owner, bool fullScreen)
    {
        closing = false;

        if (fullScreen)
            ToggleFullScreen();

        if (!closing)
        {
            if (owner != null)
                ShowDialog(owner);
            else
                ShowDialog();
        }
    }

    internal void CloseSlideshow()
    {
        closing = true;

        // Full screen is left first so the stage is back in the form before `Close`, which is
        // skipped while the form is disposing.
        if (slideshow.FullScreen)
            slideshow.ExitFullScreen();

        if (!Disposing)
            Close();
    }

    /// <summary>
    /// The fit menu items write the choice to settings first, so the settings remain the single
    /// source for both the check marks and the engine.
    /// </summary>
    private void ZoomMenuItem_Click(object sender, EventArgs e)
    {
        ViewerConfiguration.Settings.SetSlideshowImageFitType(ThumbnailFitTypes.Zoom);
        ApplyImageFitType();
    }

    private void StretchMenuItem_Click(object sender, EventArgs e)
    {
        ViewerConfiguration.Settings.SetSlideshowImageFitType(ThumbnailFitTypes.Stretch);
        ApplyImageFitType();
    }

    private void FitMenuItem_Click(object sender, EventArgs e)
    {
        ViewerConfiguration.Settings.SetSlideshowImageFitType(ThumbnailFitTypes.Fit);
        ApplyImageFitType();
    }

    /// <summary>
    /// Check marks are refreshed before the engine receives the fit type read back from settings.
    /// </summary>
    private void ApplyImageFitType()
    {
        UpdateImageFitMenuItems();
        slideshow.SetEngineImageFitType(ViewerConfiguration.Settings.GetSlideshowImageFitType());
    }

    private void UpdateImageFitMenuItems()
    {
        // At most one item is checked, since each compares the same stored value against a
        // different fit type.
        uniformMenuItem.Checked = ViewerConfiguration.Settings.GetSlideshowImageFitType() == ThumbnailFitTypes.Uniform;
        zoomMenuItem.Checked = ViewerConfiguration.Settings.GetSlideshowImageFitType() == ThumbnailFitTypes.Zoom;
        stretchMenuItem.Checked = ViewerConfiguration.Settings.GetSlideshowImageFitType() == ThumbnailFitTypes.Stretch;
        fitMenuItem.Checked = ViewerConfiguration.Settings.GetSlideshowImageFitType() == ThumbnailFitTypes.Fit;
    }

    /// <summary>
    /// The trackbar is synced when the panel appears, because `Slideshow_CurrentSlideChanged` skips
    /// it while the panel is hidden.
    /// </summary>
    private void Slideshow_ControlPanelShow(object sender, System.EventArgs e)
    {
        if (updatingTrackBar)
            return;

        updatingTrackBar = true;
        positionTrackBar.Value = slideshow.CurrentSlideIndex;
        updatingTrackBar = false;
    }

    private void SlideshowForm_HelpRequested(object sender, HelpEventArgs e)
    {
        MainApplication.ShowHelp(this, ApplicationHelpTopics.Slideshow);
    }

    protected override void Dispose(bool disposing)
    {
        // `components` stays null when the designer created no container-owned components, hence
        // the check.
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }
}
