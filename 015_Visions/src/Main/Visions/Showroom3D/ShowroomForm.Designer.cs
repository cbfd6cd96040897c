using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.Slideshow;
using Dranefen.GUI;
using ContextEventArgs = Dranefen.Slideshow.ContextEventArgs;

partial class SlideshowForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));

        this.stageContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        this.playMenuItem = new ToolStripMenuItem();
        this.stopMenuItem = new ToolStripMenuItem();
        this.playSeparator = new ToolStripSeparator();

        this.firstMenuItem = new ToolStripMenuItem();
        this.previousMenuItem = new ToolStripMenuItem();
        this.nextMenuItem = new ToolStripMenuItem();
        this.lastMenuItem = new ToolStripMenuItem();
        this.navigationSeparator = new ToolStripSeparator();

        this.enterFullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exitFullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fullScreenSeparator = new System.Windows.Forms.ToolStripSeparator();

        this.imageFitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uniformMenuItem = new ToolStripMenuItem();
        this.zoomMenuItem = new ToolStripMenuItem();
        this.stretchMenuItem = new ToolStripMenuItem();
        this.fitMenuItem = new ToolStripMenuItem();
        this.imageFitSeparator = new ToolStripSeparator();

        this.closeMenuItem = new ToolStripMenuItem();
        this.controlsPanel = new SimplePanel();

        this.lastButton = new IconButton();
        this.firstButton = new IconButton();
        this.separator = new Separator();
        this.anchorButton = new IconButton();

        this.positionTrackBar = new HorizontalTrackBar();

        this.playButton = new IconButton();
        this.nextButton = new IconButton();
        this.previousButton = new IconButton();
        this.fullScreenButton = new IconButton();

        this.stagePanel = new System.Windows.Forms.Panel();
        this.slideshow = new SlideshowStage();

        this.toolTip = new Dranefen.GUI.Components.ToolTip();

        this.ContainerPanel.SuspendLayout();
        this.stageContextMenu.SuspendLayout();
        this.controlsPanel.SuspendLayout();
        this.stagePanel.SuspendLayout();
        this.SuspendLayout();

        // ContainerPanel
        this.ContainerPanel.BackColor = Color.Black;

        this.ContainerPanel.Controls.Add(this.stagePanel);

        this.ContainerPanel.Size = new System.Drawing.Size(790, 568);
        this.toolTip.SetToolTip(this.ContainerPanel, string.Empty);

        // stageContextMenu
        this.stageContextMenu.Items.AddRange(new ToolStripItem[] {
        this.playMenuItem,
        this.stopMenuItem,
        this.playSeparator,
        this.firstMenuItem,
        this.previousMenuItem,
        this.nextMenuItem,
        this.lastMenuItem,
        this.navigationSeparator,
        this.enterFullScreenMenuItem,
        this.exitFullScreenMenuItem,
        this.fullScreenSeparator,
        this.imageFitMenuItem,
        this.imageFitSeparator,
        this.closeMenuItem});
        this.stageContextMenu.Name = StringDecryptor.DecryptString(-949705292);
        this.stageContextMenu.Size = new System.Drawing.Size(156, 248);
        this.toolTip.SetToolTip(this.stageContextMenu, string.Empty);

        // playMenuItem
        this.playMenuItem.Image = ButtonIcons.StartPlay();
        this.playMenuItem.Name = StringDecryptor.DecryptString(-949705303);
        this.playMenuItem.Size = new System.Drawing.Size(155, 22);
        this.playMenuItem.Text = StringDecryptor.DecryptString(-949677359);
        this.playMenuItem.Click += new System.EventHandler(this.PlayMenuItem_Click);

        // stopMenuItem
        this.stopMenuItem.Image = ButtonIcons.StopPlay();
        this.stopMenuItem.Name = StringDecryptor.DecryptString(-949705322);
        this.stopMenuItem.Size = new System.Drawing.Size(155, 22);
        this.stopMenuItem.Text = StringDecryptor.DecryptString(-949705338);
        this.stopMenuItem.Click += new System.EventHandler(this.StopMenuItem_Click);

        // playSeparator
        this.playSeparator.Name = StringDecryptor.DecryptString(-949677548);
        this.playSeparator.Size = new System.Drawing.Size(152, 6);

        // firstMenuItem
        this.firstMenuItem.Image = ButtonIcons.MoveFirstIcon();
        this.firstMenuItem.Name = StringDecryptor.DecryptString(-949706126);
        this.firstMenuItem.Size = new System.Drawing.Size(155, 22);
        this.firstMenuItem.Text = StringDecryptor.DecryptString(-949706135);
        this.firstMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.slideshow.FirstSlide(); });

        // previousMenuItem
        this.previousMenuItem.Image = ButtonIcons.MovePreviousIcon();
        this.previousMenuItem.Name = StringDecryptor.DecryptString(-949676264);
        this.previousMenuItem.Size = new System.Drawing.Size(155, 22);
        this.previousMenuItem.Text = StringDecryptor.DecryptString(-949706149);
        this.previousMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.slideshow.PreviousSlide(); });

        // nextMenuItem
        this.nextMenuItem.Image = ButtonIcons.MoveNextIcon();
        this.nextMenuItem.Name = StringDecryptor.DecryptString(-949676232);
        this.nextMenuItem.Size = new System.Drawing.Size(155, 22);
        this.nextMenuItem.Text = StringDecryptor.DecryptString(-949706162);
        this.nextMenuItem.Click += new System.EventHandler(this.NextMenuItem_Click);

        // lastMenuItem
        this.lastMenuItem.Image = ButtonIcons.MoveLastIcon();
        this.lastMenuItem.Name = StringDecryptor.DecryptString(-949706207);
        this.lastMenuItem.Size = new System.Drawing.Size(155, 22);
        this.lastMenuItem.Text = StringDecryptor.DecryptString(-949706219);
        this.lastMenuItem.Click += new System.EventHandler(this.LastMenuItem_Click);

        // navigationSeparator
        this.navigationSeparator.Name = StringDecryptor.DecryptString(-949643536);
        this.navigationSeparator.Size = new System.Drawing.Size(152, 6);

        // enterFullScreenMenuItem
        this.enterFullScreenMenuItem.Image = ButtonIcons.FullScreenEnterIcon();
        this.enterFullScreenMenuItem.Name = StringDecryptor.DecryptString(-949706236);
        this.enterFullScreenMenuItem.Size = new System.Drawing.Size(155, 22);
        this.enterFullScreenMenuItem.Text = StringDecryptor.DecryptString(-949705986);
        this.enterFullScreenMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.slideshow.EnterFullScreen(this.stagePanel); });

        // exitFullScreenMenuItem
        this.exitFullScreenMenuItem.Image = ButtonIcons.FullScreenExitIcon();
        this.exitFullScreenMenuItem.Name = StringDecryptor.DecryptString(-949706026);
        this.exitFullScreenMenuItem.Size = new System.Drawing.Size(155, 22);
        this.exitFullScreenMenuItem.Text = StringDecryptor.DecryptString(-949706063);
        this.exitFullScreenMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.slideshow.ExitFullScreen(); });

        // fullScreenSeparator
        this.fullScreenSeparator.Name = StringDecryptor.DecryptString(-949660852);
        this.fullScreenSeparator.Size = new System.Drawing.Size(152, 6);

        // imageFitMenuItem
        this.imageFitMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
        this.uniformMenuItem,
        this.zoomMenuItem,
        this.stretchMenuItem,
        this.fitMenuItem});
        this.imageFitMenuItem.Name = StringDecryptor.DecryptString(-949706074);
        this.imageFitMenuItem.Size = new System.Drawing.Size(155, 22);
        this.imageFitMenuItem.Text = StringDecryptor.DecryptString(-949706102);

        // uniformMenuItem
        this.uniformMenuItem.CheckOnClick = true;
        this.uniformMenuItem.Name = StringDecryptor.DecryptString(-949705859);
        this.uniformMenuItem.Size = new System.Drawing.Size(155, 22);
        this.uniformMenuItem.Text = StringDecryptor.DecryptString(-949705874);
        this.uniformMenuItem.Click += new System.EventHandler(delegate(object sender, EventArgs e) { ViewerConfiguration.Settings.SetSlideshowImageFitType(global::Dranefen.Thumbnails.ThumbnailFitTypes.Uniform); this.ApplyImageFitType(); });

        // zoomMenuItem
        this.zoomMenuItem.CheckOnClick = true;
        this.zoomMenuItem.Name = StringDecryptor.DecryptString(-949705890);
        this.zoomMenuItem.Size = new System.Drawing.Size(155, 22);
        this.zoomMenuItem.Text = StringDecryptor.DecryptString(-949705929);
        this.zoomMenuItem.Click += new System.EventHandler(this.ZoomMenuItem_Click);

        // stretchMenuItem
        this.stretchMenuItem.CheckOnClick = true;
        this.stretchMenuItem.Name = StringDecryptor.DecryptString(-949705942);
        this.stretchMenuItem.Size = new System.Drawing.Size(155, 22);
        this.stretchMenuItem.Text = StringDecryptor.DecryptString(-949705978);
        this.stretchMenuItem.Click += new System.EventHandler(this.StretchMenuItem_Click);

        // fitMenuItem
        this.fitMenuItem.CheckOnClick = true;
        this.fitMenuItem.Name = StringDecryptor.DecryptString(-949705759);
        this.fitMenuItem.Size = new System.Drawing.Size(155, 22);
        this.fitMenuItem.Text = StringDecryptor.DecryptString(-949705771);
        this.fitMenuItem.Click += new System.EventHandler(this.FitMenuItem_Click);

        // imageFitSeparator
        this.imageFitSeparator.Name = StringDecryptor.DecryptString(-949677252);
        this.imageFitSeparator.Size = new System.Drawing.Size(152, 6);

        // closeMenuItem
        this.closeMenuItem.Image = ButtonIcons.CloseIcon();
        this.closeMenuItem.Name = StringDecryptor.DecryptString(-949669928);
        this.closeMenuItem.Size = new System.Drawing.Size(155, 22);
        this.closeMenuItem.Text = StringDecryptor.DecryptString(-949644725);
        this.closeMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);

        // controlsPanel
        this.controlsPanel.BackColor = System.Drawing.Color.Gainsboro;
        this.controlsPanel.BottomBorderColor = Color.FromArgb(100, 100, 100);
        this.controlsPanel.Controls.Add(this.lastButton);
        this.controlsPanel.Controls.Add(this.firstButton);
        this.controlsPanel.Controls.Add(this.separator);
        this.controlsPanel.Controls.Add(this.anchorButton);
        this.controlsPanel.Controls.Add(this.positionTrackBar);
        this.controlsPanel.Controls.Add(this.playButton);
        this.controlsPanel.Controls.Add(this.nextButton);
        this.controlsPanel.Controls.Add(this.previousButton);
        this.controlsPanel.Controls.Add(this.fullScreenButton);
        this.controlsPanel.LeftBorderColor = System.Drawing.Color.Gray;
        this.controlsPanel.Location = new System.Drawing.Point(0, 528);
        this.controlsPanel.Name = StringDecryptor.DecryptString(-949677059);
        this.controlsPanel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
        this.controlsPanel.RightBorderColor = System.Drawing.Color.Gray;
        this.controlsPanel.Size = new System.Drawing.Size(790, 40);
        this.controlsPanel.TabIndex = 1;
        this.toolTip.SetToolTip(this.controlsPanel, string.Empty);
        this.controlsPanel.TopBorderColor = Color.FromArgb(100, 100, 100);

        // lastButton
        this.lastButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.lastButton.Image = ButtonIcons.MoveLast();
        this.lastButton.ImageAlignment = StringAlignment.Center;
        this.lastButton.Location = new System.Drawing.Point(169, 4);
        this.lastButton.Name = StringDecryptor.DecryptString(-949666274);
        this.lastButton.Size = new System.Drawing.Size(32, 32);
        this.lastButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.lastButton.TabIndex = 5;
        this.lastButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.lastButton, StringDecryptor.DecryptString(-949705785));
        this.lastButton.Click += new System.EventHandler(this.LastButton_Click);

        // firstButton
        this.firstButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.firstButton.Image = ButtonIcons.MoveFirst();
        this.firstButton.ImageAlignment = StringAlignment.Center;
        this.firstButton.Location = new System.Drawing.Point(33, 4);
        this.firstButton.Name = StringDecryptor.DecryptString(-949666100);
        this.firstButton.Size = new System.Drawing.Size(32, 32);
        this.firstButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.firstButton.TabIndex = 1;
        this.firstButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.firstButton, StringDecryptor.DecryptString(-949705796));
        this.firstButton.Click += new System.EventHandler(this.FirstButton_Click);

        // separator
        this.separator.Angle = 0F;
        this.separator.FarColor = System.Drawing.Color.Black;
        this.separator.Location = new System.Drawing.Point(29, 7);
        this.separator.Name = StringDecryptor.DecryptString(-949639080);
        this.separator.NearColor = System.Drawing.Color.White;
        this.separator.Size = new System.Drawing.Size(2, 28);
        this.separator.TabIndex = 2;
        this.separator.Text = StringDecryptor.DecryptString(-949639080);
        this.toolTip.SetToolTip(this.separator, string.Empty);

        // anchorButton
        this.anchorButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.anchorButton.EnablePushState = true;
        this.anchorButton.Image = ButtonIcons.ControlPanelDetached();
        this.anchorButton.ImageAlignment = StringAlignment.Center;
        this.anchorButton.Location = new System.Drawing.Point(3, 8);
        this.anchorButton.Name = StringDecryptor.DecryptString(-949705836);
        this.anchorButton.Size = new System.Drawing.Size(24, 24);
        this.anchorButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.anchorButton.TabIndex = 0;
        this.anchorButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.anchorButton, StringDecryptor.DecryptString(-949705852));
        this.anchorButton.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.slideshow.AnchorControlsPanels = !this.slideshow.AnchorControlsPanels; });

        // positionTrackBar
        this.positionTrackBar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
        this.positionTrackBar.BaseColor = System.Drawing.Color.Empty;
        this.positionTrackBar.CustomValues = null;
        this.positionTrackBar.ImageList = null;
        this.positionTrackBar.LargeChange = 1;
        this.positionTrackBar.LineRulerThickness = ((byte)(1));
        this.positionTrackBar.Location = new System.Drawing.Point(207, 7);
        this.positionTrackBar.Maximum = 1;
        this.positionTrackBar.Name = StringDecryptor.DecryptString(-949706636);
        this.positionTrackBar.Pushed = false;
        this.positionTrackBar.RulersColor = Color.FromArgb(51, 51, 51);
        this.positionTrackBar.RulersType = TrackBarBase.RulerTypes.Both;
        this.positionTrackBar.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
        this.positionTrackBar.Size = new System.Drawing.Size(541, 26);
        this.positionTrackBar.TabIndex = 6;
        this.positionTrackBar.Text = StringDecryptor.DecryptString(-949621660);
        this.positionTrackBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.positionTrackBar, string.Empty);
        this.positionTrackBar.ValuesFormat = StringDecryptor.DecryptString(-949675295);
        this.positionTrackBar.TrackScrolling += new System.EventHandler(this.PositionTrackBar_TrackScrolling);
        this.positionTrackBar.ControlButtonMouseUp += new Dranefen.GUI.TrackBarBase.ControlButtonMouseUpHandler(delegate(object sender, System.Windows.Forms.MouseEventArgs e) { SkipToTrackBarPosition(); });

        // playButton
        this.playButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.playButton.Image = ButtonIcons.Play();
        this.playButton.ImageAlignment = StringAlignment.Center;
        this.playButton.Location = new System.Drawing.Point(101, 4);
        this.playButton.Name = StringDecryptor.DecryptString(-949706654);
        this.playButton.Size = new System.Drawing.Size(32, 32);
        this.playButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.playButton.TabIndex = 3;
        this.playButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.playButton, StringDecryptor.DecryptString(-949706668));
        this.playButton.Click += new System.EventHandler(this.PlayButton_Click);

        // nextButton
        this.nextButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.nextButton.Image = ButtonIcons.MoveNext();
        this.nextButton.ImageAlignment = StringAlignment.Center;
        this.nextButton.Location = new System.Drawing.Point(135, 4);
        this.nextButton.Name = StringDecryptor.DecryptString(-949635477);
        this.nextButton.Size = new System.Drawing.Size(32, 32);
        this.nextButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.nextButton.TabIndex = 4;
        this.nextButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.nextButton, StringDecryptor.DecryptString(-949706678));
        this.nextButton.Click += new System.EventHandler(this.NextButton_Click);

        // previousButton
        this.previousButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.previousButton.Image = ButtonIcons.MovePrevious();
        this.previousButton.ImageAlignment = StringAlignment.Center;
        this.previousButton.Location = new System.Drawing.Point(67, 4);
        this.previousButton.Name = StringDecryptor.DecryptString(-949638729);
        this.previousButton.Size = new System.Drawing.Size(32, 32);
        this.previousButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.previousButton.TabIndex = 2;
        this.previousButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.previousButton, StringDecryptor.DecryptString(-949706717));
        this.previousButton.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.slideshow.PreviousSlide(); });

        // fullScreenButton
        this.fullScreenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.fullScreenButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
        this.fullScreenButton.Image = ButtonIcons.FullScreenEnter();
        this.fullScreenButton.ImageAlignment = StringAlignment.Center;
        this.fullScreenButton.Location = new System.Drawing.Point(751, 4);
        this.fullScreenButton.Name = StringDecryptor.DecryptString(-949658146);
        this.fullScreenButton.Size = new System.Drawing.Size(32, 32);
        this.fullScreenButton.SkinPath = StringDecryptor.DecryptString(-949638743);
        this.fullScreenButton.TabIndex = 7;
        this.fullScreenButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.fullScreenButton, StringDecryptor.DecryptString(-949658190));
        this.fullScreenButton.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.ToggleFullScreen(); });

        // stagePanel
        this.stagePanel.BackColor = System.Drawing.Color.Black;
        this.stagePanel.Controls.Add(this.controlsPanel);
        this.stagePanel.Controls.Add(this.slideshow);
        this.stagePanel.Dock = DockStyle.Fill;
        this.stagePanel.Location = new System.Drawing.Point(0, 0);
        this.stagePanel.Name = StringDecryptor.DecryptString(-949706724);
        this.stagePanel.Size = new System.Drawing.Size(790, 568);
        this.stagePanel.TabIndex = 2;
        this.toolTip.SetToolTip(this.stagePanel, string.Empty);

        // slideshow
        this.slideshow.ContextMenuStrip = this.stageContextMenu;
        this.slideshow.ControlsPanel = this.controlsPanel;
        this.slideshow.Dock = System.Windows.Forms.DockStyle.Fill;
        this.slideshow.EngineType = global::Dranefen.Slideshow.EngineType.GDI;
        this.slideshow.Location = new System.Drawing.Point(0, 0);
        this.slideshow.MinimumSize = new System.Drawing.Size(50, 50);
        this.slideshow.Name = StringDecryptor.DecryptString(-949706739);
        this.slideshow.Size = new System.Drawing.Size(790, 568);
        this.slideshow.TabIndex = 0;
        this.toolTip.SetToolTip(this.slideshow, string.Empty);
        this.slideshow.AllowPlayingChanged += new System.EventHandler(delegate(object sender, EventArgs e) { this.playButton.Enabled = this.slideshow.AllowPlaying; });
        this.slideshow.Playing += new System.EventHandler(this.Slideshow_PlayingStateChanged);
        this.slideshow.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(delegate(object sender, System.Windows.Forms.MouseEventArgs e) { Control control = sender as Control; control.BeginInvoke(new EventHandler(this.ToggleFullScreen_Invoke)); });
        this.slideshow.ContextMenuShowing += new EventHandler<ContextEventArgs>(this.Slideshow_ContextMenuShowing);
        this.slideshow.ControlsPanelAnchorChanged += new System.EventHandler(this.Slideshow_ControlsPanelAnchorChanged);
        this.slideshow.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(delegate(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e) { if (e.KeyCode == Keys.Escape) this.CloseSlideshow(); });
        this.slideshow.Stopped += new System.EventHandler(this.Slideshow_PlayingStateChanged);
        this.slideshow.CurrentSlideChanged += new System.EventHandler(this.Slideshow_CurrentSlideChanged);
        this.slideshow.ControlPanelShow += new System.EventHandler(this.Slideshow_ControlPanelShow);
        this.slideshow.FullScreenModeChanged += new System.EventHandler(delegate(object sender, EventArgs e) { if (this.closing) return; ViewerConfiguration.Settings.SetSlideshowFullScreen(this.slideshow.FullScreen); if (this.slideshow.FullScreen) { this.slideshow.StageSize = Screen.PrimaryScreen.Bounds.Size; this.fullScreenButton.Image = ButtonIcons.FullScreenExit(); this.toolTip.SetToolTip(this.fullScreenButton, StringDecryptor.DecryptString(-949658743)); } else { this.slideshow.StageSize = this.slideshow.Size; this.fullScreenButton.Image = ButtonIcons.FullScreenEnter(); this.toolTip.SetToolTip(this.fullScreenButton, StringDecryptor.DecryptString(-949658190)); } this.slideshow.ClearEngineResources(); });

        // SlideshowForm
        this.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(800, 600);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecryptor.DecryptString(-949649397))));
        this.KeyPreview = true;
        this.Name = StringDecryptor.DecryptString(-949706503);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecryptor.DecryptString(-949662593);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SlideshowForm_HelpRequested);
        this.Controls.SetChildIndex(this.ContainerPanel, 0);
        this.ContainerPanel.ResumeLayout(false);
        this.stageContextMenu.ResumeLayout(false);
        this.controlsPanel.ResumeLayout(false);
        this.controlsPanel.PerformLayout();
        this.stagePanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
