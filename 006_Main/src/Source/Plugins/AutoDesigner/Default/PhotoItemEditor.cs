/*
 * A WinForms control that edits one photo layer: the source file path, an optional manual source
 * area, rotation in 90-degree steps and horizontal or vertical flips. LoadItem fills the controls
 * from a layer's PhotoItemConfig and its PhotoItem, and GenerateItem builds a new PhotoItemConfig
 * from the current control state. User edits call InitiateSettingChangedEvent, and
 * OnSettingChanged refreshes the thumbnail preview before passing the event on. The sourceRect
 * field is shared by these handlers: Rectangle.Empty means the automatic area, and picking a new
 * file through browse or drop resets it to empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dranefen.Plugins.AutoDesigner.Properties;
using System.IO;
using System.Drawing;
using Dranefen.PluginsInterface.AutoDesigner;
using Dranefen.GUI;
using Dranefen.Thumbnails;
using Dranefen.Imaging;


namespace Dranefen.Plugins.AutoDesigner
{
	public partial class PhotoItemEditor : ItemConfigurationEditor
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxSource;
		private Dranefen.GUI.Button buttonBrowse;
		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.Label labelSource;
		private Dranefen.GUI.RadioButton radioButtonSourceAutomatic;
		private Dranefen.GUI.RadioButton radioButtonDefineSource;
		private Dranefen.GUI.PictureBox pictureBoxPreview;
		private System.Windows.Forms.Label labelRotate;
		private Dranefen.GUI.AngleSelector angleSelector;
		private System.Windows.Forms.Label labelFlip;
		private Dranefen.GUI.CheckBox checkBoxFlipHorizontally;
		private Dranefen.GUI.CheckBox checkBoxFlipVertically;
		private Dranefen.GUI.Button buttonSelectArea;
		private Dranefen.GUI.Components.ToolTip toolTip;
		/// <summary>
		/// Held from LoadItem only to read its natural size.
		/// </summary>
		private PhotoItem item;
		/// <summary>
		/// Empty for automatic mode; otherwise the area taken from the loaded config or from the
		/// area selector dialog.
		/// </summary>
		private Rectangle sourceRect;
        /// <summary>
        /// Captured once in LoadItem and passed to the area selector dialog.
        /// </summary>
        private Size naturalSourceSize;

		/// <summary>
		/// The tooltip calls must follow InitializeComponent, which creates the controls they
		/// target.
		/// </summary>
		public PhotoItemEditor()
		{
			InitializeComponent();
            SetToolTip(textBoxSource, Resources.SelectSourcePathForPhoto);
            SetToolTip(buttonBrowse, Resources.BrowseForPhotoText);
  
            SetToolTip(pictureBoxPreview, Resources.ClickToSourceHintHorizontally);
            SetToolTip(buttonSelectArea, Resources.SelectArea);
            SetToolTip(radioButtonDefineSource, Resources.ManuallyDefineSourceAreaOfPhoto);
            SetToolTip(radioButtonSourceAutomatic, Resources.AutomaticallySourceAreaOfPhotoToFit);
            SetToolTip(checkBoxFlipHorizontally, Resources.FlipSourceHorizontally);
            SetToolTip(checkBoxFlipVertically, Resources.FlipSourceVertically);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.textBoxSource = new System.Windows.Forms.TextBox();
			this.labelPath = new System.Windows.Forms.Label();
			this.labelSource = new System.Windows.Forms.Label();
			this.labelRotate = new System.Windows.Forms.Label();
			this.labelFlip = new System.Windows.Forms.Label();
			this.buttonSelectArea = new Dranefen.GUI.Button();
			this.pictureBoxPreview = new Dranefen.GUI.PictureBox();
			this.checkBoxFlipHorizontally = new Dranefen.GUI.CheckBox();
			this.checkBoxFlipVertically = new Dranefen.GUI.CheckBox();
			this.angleSelector = new Dranefen.GUI.AngleSelector();
			this.radioButtonDefineSource = new Dranefen.GUI.RadioButton();
			this.radioButtonSourceAutomatic = new Dranefen.GUI.RadioButton();
			this.buttonBrowse = new Dranefen.GUI.Button();
			this.toolTip = new Dranefen.GUI.Components.ToolTip();
			this.SuspendLayout();
			// 
			// textBoxSource
			// 
			this.textBoxSource.AllowDrop = true;
			this.textBoxSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxSource.Location = new Point(35, 4);
			this.textBoxSource.Name = Utilities.DecodeBase64Unicode("dABiAFMAbwB1AHIAYwBlAA==");
			this.textBoxSource.Size = new Size(208, 21);
			this.textBoxSource.TabIndex = 0;
			this.toolTip.SetToolTip(this.textBoxSource, Utilities.DecodeBase64Unicode("UABoAG8AdABvACAAUwBvAHUAcgBjAGUAIABQAGEAdABoAA=="));
			this.textBoxSource.TextChanged += new EventHandler(this.textBoxSource_TextChanged);
			this.textBoxSource.DragDrop += new DragEventHandler(this.pictureBoxPreview_DragDrop);
			this.textBoxSource.DragEnter += new DragEventHandler(this.PhotoItemEditor_DragEnter);
			// 
			// labelPath
			// 
			this.labelPath.AutoSize = true;
			this.labelPath.Location = new Point(3, 7);
			this.labelPath.Name = "";
			this.labelPath.Size = new Size(33, 13);
			this.labelPath.TabIndex = 2;
			this.labelPath.Text = Utilities.DecodeBase64Unicode("UABhAHQAaAA6AA==");
			this.toolTip.SetToolTip(this.labelPath, "");
			// 
			// labelSource
			// 
			this.labelSource.AutoSize = true;
			this.labelSource.Location = new Point(3, 31);
			this.labelSource.Name = "";
			this.labelSource.Size = new Size(46, 13);
			this.labelSource.TabIndex = 4;
			this.labelSource.Text = "";
			this.toolTip.SetToolTip(this.labelSource, "");
			// 
			// labelRotate
			// 
			this.labelRotate.AutoSize = true;
			this.labelRotate.Location = new Point(3, 75);
			this.labelRotate.Name = "";
			this.labelRotate.Size = new Size(44, 13);
			this.labelRotate.TabIndex = 4;
			this.labelRotate.Text = Utilities.DecodeBase64Unicode("UgBvAHQAYQB0AGUAOgA=");
			this.toolTip.SetToolTip(this.labelRotate, "");
			// 
			// labelFlip
			// 
			this.labelFlip.AutoSize = true;
			this.labelFlip.Location = new Point(67, 75);
			this.labelFlip.Name = "";
			this.labelFlip.Size = new Size(27, 13);
			this.labelFlip.TabIndex = 4;
			this.labelFlip.Text = "";
			this.toolTip.SetToolTip(this.labelFlip, "");
			// 
			// buttonSelectArea
			// 
			this.buttonSelectArea.Image = null;
			this.buttonSelectArea.Location = new Point(111, 48);
			this.buttonSelectArea.Name = "";
			this.buttonSelectArea.Size = new Size(29, 22);
			this.buttonSelectArea.SkinPath = Utilities.DecodeBase64Unicode("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			this.buttonSelectArea.TabIndex = 4;
			this.buttonSelectArea.Text = Utilities.DecodeBase64Unicode("LgAuAC4A");
			this.buttonSelectArea.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.buttonSelectArea, Utilities.DecodeBase64Unicode("TQBhAG4AdQBhAGwAIABQAGgAbwB0AG8AIABTAG8AdQByAGMAZQAgAEIAbwB1AG4AZABzACAARABpAGEAbABvAGcA"));
			this.buttonSelectArea.Click += new EventHandler(this.OpenSelectAreaWindow);
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.AllowDrop = true;
			this.pictureBoxPreview.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pictureBoxPreview.Cursor = Cursors.Hand;
			this.pictureBoxPreview.Image = null;
			this.pictureBoxPreview.Location = new Point(151, 27);
			this.pictureBoxPreview.Name = Utilities.DecodeBase64Unicode("cABpAGMAUAByAGUAdgBpAGUAdwA=");
			this.pictureBoxPreview.PictureHorizontalAlignment = HorizontalAlignmentTypes.Center;
			this.pictureBoxPreview.PictureVerticalAlignment = VerticalAlignmentTypes.Middle;
			this.pictureBoxPreview.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Fit;
			this.pictureBoxPreview.Pushed = false;
			this.pictureBoxPreview.SeparatorHeight = 10;
			this.pictureBoxPreview.Size = new Size(128, 128);
			this.pictureBoxPreview.TabIndex = 8;
			this.pictureBoxPreview.TextAlign = ContentAlignment.MiddleCenter;
			this.pictureBoxPreview.TextBoxSize = new Size(112, 13);
			this.toolTip.SetToolTip(this.pictureBoxPreview, Utilities.DecodeBase64Unicode("QwBsAGkAYwBrACAAdABvACAAUwBoAG8AdwAgAE0AYQBuAHUAYQBsACAAUABoAG8AdABvACAAUwBvAHUAcgBjAGUAIABCAG8AdQBuAGQAcwAgAEQAaQBhAGwAbwBnAA=="));
			this.pictureBoxPreview.Click += new EventHandler(this.pictureBoxPreview_Click);
			this.pictureBoxPreview.DragDrop += new DragEventHandler(this.pictureBoxPreview_DragDrop);
			this.pictureBoxPreview.DragEnter += new DragEventHandler(this.PhotoItemEditor_DragEnter);
			// 
			// checkBoxFlipHorizontally
			// 
			this.checkBoxFlipHorizontally.Checked = false;
			this.checkBoxFlipHorizontally.CheckState = CheckState.Unchecked;
			this.checkBoxFlipHorizontally.Location = new Point(70, 93);
			this.checkBoxFlipHorizontally.Name = "";
			this.checkBoxFlipHorizontally.Pushed = false;
			this.checkBoxFlipHorizontally.Size = new Size(81, 17);
			this.checkBoxFlipHorizontally.SkinPath = "";
			this.checkBoxFlipHorizontally.TabIndex = 6;
			this.checkBoxFlipHorizontally.Text = "";
			this.checkBoxFlipHorizontally.TextAlign = ContentAlignment.MiddleLeft;
			this.checkBoxFlipHorizontally.ThreeState = false;
			this.toolTip.SetToolTip(this.checkBoxFlipHorizontally, Utilities.DecodeBase64Unicode("RgBsAGkAcAAgAFAAaABvAHQAbwAgAFMAbwB1AHIAYwBlACAASABvAHIAaQB6AG8AbgB0AGEAbABsAHkA"));
			this.checkBoxFlipHorizontally.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxFlipVertically
			// 
			this.checkBoxFlipVertically.Checked = false;
			this.checkBoxFlipVertically.CheckState = CheckState.Unchecked;
			this.checkBoxFlipVertically.Location = new Point(70, 111);
			this.checkBoxFlipVertically.Name = "";
			this.checkBoxFlipVertically.Pushed = false;
			this.checkBoxFlipVertically.Size = new Size(68, 17);
			this.checkBoxFlipVertically.SkinPath = "";
			this.checkBoxFlipVertically.TabIndex = 7;
			this.checkBoxFlipVertically.Text = "";
			this.checkBoxFlipVertically.TextAlign = ContentAlignment.MiddleLeft;
			this.checkBoxFlipVertically.ThreeState = false;
			this.toolTip.SetToolTip(this.checkBoxFlipVertically, "");
			this.checkBoxFlipVertically.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(this.checkBox_CheckedChanged);
			// 
			// angleSelector
			// 
			this.angleSelector.AngleSteps = 90;
			this.angleSelector.Location = new Point(5, 92);
			this.angleSelector.Name = "";
			this.angleSelector.Size = new Size(58, 58);
			this.angleSelector.TabIndex = 5;
			this.angleSelector.Text = Utilities.DecodeBase64Unicode("YQBuAGcAbABlAFMAZQBsAGUAYwB0AG8AcgAxAA==");
			this.toolTip.SetToolTip(this.angleSelector, Utilities.DecodeBase64Unicode("UgBvAHQAYQB0AGUAIABQAGgAbwB0AG8AIABTAG8AdQByAGMAZQA="));
			this.angleSelector.AngleChanged += new EventHandler(this.angleSelector_AngleChanged);
			// 
			// radioButtonDefineSource
			// 
			this.radioButtonDefineSource.Checked = false;
			this.radioButtonDefineSource.Enabled = false;
			this.radioButtonDefineSource.Location = new Point(49, 50);
			this.radioButtonDefineSource.Name = Utilities.DecodeBase64Unicode("cgBiAE0AYQBuAHUAYQBsAA==");
			this.radioButtonDefineSource.Pushed = false;
			this.radioButtonDefineSource.Size = new Size(63, 16);
			this.radioButtonDefineSource.SkinPath = "";
			this.radioButtonDefineSource.TabIndex = 3;
			this.radioButtonDefineSource.Text = "";
			this.radioButtonDefineSource.TextAlign = ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.radioButtonDefineSource, Utilities.DecodeBase64Unicode("TQBhAG4AdQBhAGwAbAB5ACAARABlAGYAaQBuAGUAIABQAGgAbwB0AG8AIABTAG8AdQByAGMAZQAgAEIAbwB1AG4AZABzAA=="));
			// 
			// radioButtonSourceAutomatic
			// 
			this.radioButtonSourceAutomatic.Checked = true;
			this.radioButtonSourceAutomatic.Location = new Point(49, 30);
			this.radioButtonSourceAutomatic.Name = Utilities.DecodeBase64Unicode("cgBiAEEAdQB0AG8A");
			this.radioButtonSourceAutomatic.Pushed = false;
			this.radioButtonSourceAutomatic.Size = new Size(73, 16);
			this.radioButtonSourceAutomatic.SkinPath = "";
			this.radioButtonSourceAutomatic.TabIndex = 2;
			this.radioButtonSourceAutomatic.Text = Utilities.DecodeBase64Unicode("QQB1AHQAbwBtAGEAdABpAGMA");
			this.radioButtonSourceAutomatic.TextAlign = ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.radioButtonSourceAutomatic, Utilities.DecodeBase64Unicode("QQB1AHQAbwBtAGEAdABpAGMAYQBsAGwAeQAgAEQAZQBmAGkAbgBlACAAUABoAG8AdABvACAAUwBvAHUAcgBjAGUAIABCAG8AdQBuAGQAcwA="));
			this.radioButtonSourceAutomatic.CheckedChanged += new Dranefen.GUI.RadioButton.CheckedChangedHandler(this.radioButtonSourceAutomatic_CheckedChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonBrowse.Image = null;
			this.buttonBrowse.Location = new Point(247, 4);
			this.buttonBrowse.Name = Utilities.DecodeBase64Unicode("YgB0AG4AQgByAG8AdwBzAGUA");
			this.buttonBrowse.Size = new Size(29, 22);
			this.buttonBrowse.SkinPath = Utilities.DecodeBase64Unicode("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = Utilities.DecodeBase64Unicode("LgAuAC4A");
			this.buttonBrowse.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.buttonBrowse, Utilities.DecodeBase64Unicode("QgByAG8AdwBzAGUAIABmAG8AcgAgAFAAaABvAHQAbwBzAA=="));
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			// 
			// PhotoItemEditor
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonSelectArea);
			this.Controls.Add(this.pictureBoxPreview);
			this.Controls.Add(this.checkBoxFlipHorizontally);
			this.Controls.Add(this.checkBoxFlipVertically);
			this.Controls.Add(this.angleSelector);
			this.Controls.Add(this.radioButtonDefineSource);
			this.Controls.Add(this.radioButtonSourceAutomatic);
			this.Controls.Add(this.labelFlip);
			this.Controls.Add(this.labelRotate);
			this.Controls.Add(this.labelSource);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.textBoxSource);
			this.Controls.Add(this.labelPath);
			this.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 177);
			this.Name = "";
			this.Size = new Size(281, 158);
			this.toolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// True only when the path is non-empty and names no existing file, e.g. a typed path to a
		/// deleted photo.
		/// </summary>
		public override bool IsSettingsNeutral
		{
			get { return !TestDataValidity(); }
		}
		private bool TestDataValidity()
		{
            // An empty path counts as valid, so an editor with no photo chosen is not neutral.
            return string.IsNullOrEmpty(textBoxSource.Text)
                || File.Exists(textBoxSource.Text);
		}

        public override ItemConfiguration GenerateItem()
		{
            // The raw path text is stored unchecked, together with the current sourceRect, where
            // empty means automatic.
            return new PhotoItemConfig(textBoxSource.Text, sourceRect,
                GetRotationType(), GetFlipType());
		}

		public override void LoadItem(Layer fromLayer)
		{
            base.LoadItem(fromLayer);

			// Expects a PhotoItemConfig and a PhotoItem on the layer. Otherwise the as casts give
			// null and the member reads below throw NullReferenceException.
			PhotoItemConfig transfer = fromLayer.Configuration as PhotoItemConfig;
            item = fromLayer.Item as PhotoItem;
            textBoxSource.Text = transfer.SourceFile;
			sourceRect = transfer.SourceRectangle;
            this.naturalSourceSize = item.NaturalSize;
			// Each flip value maps to a pair of checkbox states. GetFlipType performs the reverse
			// mapping.
			switch (transfer.Flip)
			{
				case Dranefen.Imaging.FlipType.None:
				    {
                        checkBoxFlipHorizontally.Checked = false;
                        checkBoxFlipVertically.Checked = false;
                        break;
				    }
				case Dranefen.Imaging.FlipType.Horizontal:
				    {
                        checkBoxFlipHorizontally.Checked = true;
                        checkBoxFlipVertically.Checked = false;
                        break;
				    }
				case Dranefen.Imaging.FlipType.Vertical:
				    {
                        checkBoxFlipHorizontally.Checked = false;
                        checkBoxFlipVertically.Checked = true;
				        break;
				    }
				case Dranefen.Imaging.FlipType.HorizontalAndVertical:
				    {
				        checkBoxFlipVertically.Checked = true;
                        checkBoxFlipHorizontally.Checked = true;
				        break;
				    }
			}
			

			// A rotation value outside these four cases leaves the selector's angle unchanged.
			switch (transfer.Rotation)
			{
				case Dranefen.Imaging.RotateType.RotateBy90Degrees:	angleSelector.Angle = 90;  break;
				case Dranefen.Imaging.RotateType.RotateBy180Degrees:	angleSelector.Angle = 180;  break;
				case Dranefen.Imaging.RotateType.RotateBy270Degrees:	angleSelector.Angle = 270;  break;
				case Dranefen.Imaging.RotateType.None:	angleSelector.Angle = 0;  break;
			}
			// Manual area selection needs a readable file, so it is enabled only for a valid path.
			radioButtonDefineSource.Enabled = buttonSelectArea.Enabled = TestDataValidity();
			// Runs after sourceRect is loaded. Checking automatic runs its handler, which clears
			// sourceRect, but here sourceRect is already empty in that branch.
			if (sourceRect != Rectangle.Empty)
				radioButtonDefineSource.Checked = true;
			else
				radioButtonSourceAutomatic.Checked = true;
			SetPreview();
		}

        protected override void OnSettingChanged(object sender, EventArgs e)
        {
            // The preview is updated before the base class passes the change on.
            RefreshPreview(sender, e);

            base.OnSettingChanged(sender, e);
        }
		private void RefreshPreview(object sender, EventArgs e)
		{
            // The change may come from another thread. Invoke runs this method again on the UI
            // thread and waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(RefreshPreview), new object[] { sender, e });
                return;
            }
            
            // An invalid path clears the preview instead of making a thumbnail from a missing
            // file.
            bool valid = TestDataValidity();
			if (valid)
				SetPreview();
            else
                pictureBoxPreview.Image = null;
			radioButtonDefineSource.Enabled = buttonSelectArea.Enabled = valid;
		}

		#region Known types lists - default properties

        /// <summary>
        /// Only exact multiples map. An angle of 0, 360 or any other value gives None.
        /// </summary>
        private RotateType GetRotationType()
        {
            switch (angleSelector.Angle)
            {
                case 90: { return RotateType.RotateBy90Degrees; }
                case 180: { return RotateType.RotateBy180Degrees; }
                case 270: { return RotateType.RotateBy270Degrees; }
                default: { return RotateType.None; }
            }
        }

        private FlipType GetFlipType()
        {
            // The combined case must be tested first, because either single test alone would also
            // match it.
            if (checkBoxFlipHorizontally.Checked
                && checkBoxFlipVertically.Checked)
                return FlipType.HorizontalAndVertical;
            if (checkBoxFlipVertically.Checked)
                return FlipType.Vertical;
            if (checkBoxFlipHorizontally.Checked)
                return FlipType.Horizontal;
            return FlipType.None;
        }
		private void SetPreview()
		{
			// The old thumbnail is released before it is replaced, so images do not pile up on
			// repeated refreshes.
			Dranefen.General.Memory.DisposeObject(pictureBoxPreview.Image);
			// The thumbnail is made at the preview box size, 128 by 128, with Overflow fit.
			pictureBoxPreview.Image = string.IsNullOrEmpty(textBoxSource.Text) ? null : ThumbnailCreator.FromFile( textBoxSource.Text, 
				new ThumbnailAttributes(pictureBoxPreview.Size,ThumbnailFitTypes.Overflow));
		}
		#endregion

		#region Actions

		/// <summary>
		/// Setting the text raises TextChanged, and so a setting change. A manual area chosen for
		/// the previous image no longer applies to the new one.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				textBoxSource.Text = ofd.FileName;
				SetPreview();
				radioButtonSourceAutomatic.Checked = true;
				// Clearing here also covers the case where automatic was already checked and its
				// handler did not run.
				sourceRect = Rectangle.Empty;
			}
		}

		private void textBoxSource_TextChanged(object sender, EventArgs e)
		{
			this.InitiateSettingChangedEvent();
		}

		/// <summary>
		/// Switching to automatic discards the manual rectangle. Switching back does not restore
		/// it.
		/// </summary>
		private void radioButtonSourceAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonSourceAutomatic.Checked)
			{
				sourceRect = Rectangle.Empty;
			}
			this.InitiateSettingChangedEvent();
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
            this.InitiateSettingChangedEvent();
		}

		private void PhotoItemEditor_DragEnter(object sender, DragEventArgs e)
		{
			// The first call sets the effect from the data types it checks. A Graphic Library
			// image list is then also accepted as a link.
			Dranefen.GUI.General.SetImageDropEffect(e, DragDropEffects.Link, Dranefen.GUI.General.ImageDropDataTypes.All);
            if (e.Data.GetDataPresent(typeof(Dranefen.GUI.GraphicImagesList)))
				e.Effect = DragDropEffects.Link;
		}

		private void pictureBoxPreview_DragDrop(object sender, DragEventArgs e)
		{
			ProcessDroppedObject(e);
		}
		/// <summary>
		/// A drop on the layer itself gets the same handling as a drop on this editor, then goes to
		/// the base class.
		/// </summary>
		public override void ObjectDroppedOnLayer(DragEventArgs e)
		{
			ProcessDroppedObject(e);
			base.ObjectDroppedOnLayer(e);
		}

		/// <summary>
		/// Only the first image of a multi-item drop is used. A Tag that is not a string leaves the
		/// text box empty.
		/// </summary>
		private void ProcessDroppedObject(DragEventArgs e)
		{
            bool gotData = false;
            // Drag from Graphic Library
            if (e.Data.GetDataPresent(typeof(Dranefen.GUI.GraphicImagesList)))
            {
                GraphicImagesList images = e.Data.GetData(typeof(Dranefen.GUI.GraphicImagesList)) as GraphicImagesList;
                if (images != null && images.Count > 0)
                {
                    textBoxSource.Text = images[0].Tag as string;
                    gotData = true;
                }
            }
            // Drag from Windows Explorer
            else
			{
                List<string> namesOfDroppedImages = Dranefen.GUI.General.GetImageDropPaths(e, Dranefen.GUI.General.ImageDropDataTypes.All);
                if (namesOfDroppedImages.Count > 0)
                {
                    textBoxSource.Text = namesOfDroppedImages[0];
                    gotData = true;
                }
			}

            // When nothing usable was dropped, the current path, mode and area stay as they were.
            if (!gotData)
                return;

            // Regardless of source (both PC and Graphic library), this is the common part
            radioButtonSourceAutomatic.Checked = true;
            sourceRect = Rectangle.Empty;
        }

        private void OpenSelectAreaWindow(object sender, EventArgs e)
		{
			RadioButtonSourceManual();
		}

		/// <summary>
		/// Does nothing unless the path was valid at the last refresh. The dialog gets the combined
		/// rotate and flip, so it shows the photo as it will be drawn, and it starts from the
		/// current area. Cancel changes nothing.
		/// </summary>
		private void RadioButtonSourceManual()
		{
			if (radioButtonDefineSource.Enabled)
			{
				PhotoAreaSelector selWindow = new PhotoAreaSelector(textBoxSource.Text,
                    Dranefen.Imaging.ImagingHelpers.ConvertToRotateFlipType(GetRotationType(), GetFlipType()), 
                    naturalSourceSize, sourceRect);
				DialogResult result = selWindow.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					// Manual mode is checked before the area is stored, so the automatic handler
					// cannot clear the new area.
					radioButtonDefineSource.Checked = true;
					sourceRect = selWindow.Area;
					this.InitiateSettingChangedEvent();
				}
			}
		}

		private void angleSelector_AngleChanged(object sender, EventArgs e)
		{
			this.InitiateSettingChangedEvent();
		}
		/// <summary>
		/// Clicking the preview does the same as the select-area button.
		/// </summary>
		private void pictureBoxPreview_Click(object sender, EventArgs e)
		{
			RadioButtonSourceManual();
		}
		#endregion
	}
}
