/*
 * Builds and manages the thumbnail strip and size and position controls of a print preview dialog.
 * LoadThumbnails disables the strip and two other controls, then starts a worker thread. For each
 * entry in jp, the worker marshals AddPictureBoxToThumbNailsPanel onto the UI thread, which fills
 * a CheckedPictureBox from a cached thumbnail file or from a copied image frame. ResetView stops
 * that thread and clears the strip before resetting state. The change handlers write edited values
 * into the PrintItem that _currentView returns, keep the percent and absolute fields in step, and
 * call BeginUpdatePreview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using Dranefen.General;
using Dranefen.Thumbnails;

namespace Dranefen.GUI.Dialogs
{
	/// <summary>
	/// Dialog used to preview and print <see cref="Image"/>'s.
	/// </summary>
	public sealed partial class PrintPreviewDialog : SkinnedForm
	{
		#region Implementation

		/// <summary>
		/// Asks GetFrame for frames 0, 1, 2 and so on until it returns null, so a three-frame image
		/// yields three bitmaps. Returns null only for a null container.
		/// </summary>
		private List<Image> GetFrames(Image container)
		{
			if (container == null)
			{
				return null;
			}

			var framesList = new List<Image>();

			var frameNum = 0;
			var frame = GetFrame(container, frameNum);
			while (frame != null)
			{
				framesList.Add(frame);

				frameNum++;
				frame = GetFrame(container, frameNum);
			}

			return framesList;
		}

		private Bitmap GetFrame(Image container, int frame)
		{
			if (container == null)
			{
				return null;
			}

			// Only the first frame dimension is read, and the count is read again on every call.
			var frameDimensions = new FrameDimension(container.FrameDimensionsList[0]);
			var frameCount = container.GetFrameCount(frameDimensions);
				
			if (frame >= frameCount)
			{
				return null;
			}

			// SelectActiveFrame changes the container's active frame. The frame is then drawn into
			// a new bitmap of the same size and resolution, so the returned copy does not depend
			// on that active frame.
			container.SelectActiveFrame(frameDimensions, frame);
			var gif = new Bitmap(container.Width, container.Height);
			gif.SetResolution(container.HorizontalResolution, container.VerticalResolution);
			using (var g = Graphics.FromImage(gif))
			{
				g.DrawImageUnscaled(container, Point.Empty);
			}
			
			return gif;
		}

		private void DisposeThumbs()
		{ 
			// Each control in hdc4QMCRO5 is cast to CheckedPictureBox, so any other kind of
			// control here throws InvalidCastException.
			foreach (var ctrl in hdc4QMCRO5.Controls)
			{
                var pictureBox = (CheckedPictureBox)ctrl;

				UnregisterImagesFromCache(pictureBox.Image);
                // The image is unregistered and detached from the box, but this method does not
                // dispose it.
                pictureBox.Image = null;
			}
		}

        private void LoadThumbnails()
        {
            // Clears the stop flag that ThumbnailLoader checks, so a flag left set by an earlier
            // StopThumbnailLoader does not end this run at once.
            Kr4iPXhwM0 = false;
            SWe4FrDBZF.Text = Locale.CurrentLocale.Preview_Loading_Thumbnails + Locale.CurrentLocale.__DotDotDot;

            hdc4QMCRO5.Enabled = false;
            Q6J4tyqBZE.Enabled = false;
            LO445IERmn.Enabled = false;

            c6YihqFSam = new Thread(ThumbnailLoader);
            c6YihqFSam.Start();
        }

		private void ThumbnailLoader()
		{
			// With one item or none, no thumbnails are built. The controls disabled in
			// LoadThumbnails are not re-enabled on this path.
			if (jp.Count <= 1)
			{
				return;
			}

			var num = 0;
			for (var i = 0; i < jp.Count; i++)
			{
				// Checked once per item, so a stop request takes effect before the next thumbnail
				// is created.
				if (Kr4iPXhwM0)
				{
					return;
				}

				var thumbnail = new CheckedPictureBox();
				thumbnail.SelectionChanged += ThumbnailSelectionChanged;
				// The picture box is created on this thread but filled and added on the UI thread
				// through InvokeManager.
				InvokeManager.Generic.InvokeMethod(this, new ParameterizedInvokeHandler(AddPictureBoxToThumbNailsPanel), new object[] { thumbnail, num });

				// Computed before num is incremented, so with four items the shown values are 0,
				// 25, 50 and 75 percent, and 100 is never shown.
				var progress = (int)((float)num / jp.Count * 100f);
				InvokeManager.SetText(SWe4FrDBZF, Locale.CurrentLocale.Preview_Loading_Thumbnails + " " + progress + "%" + Locale.CurrentLocale.__DotDotDot);
				num++;
			}

			// Thumbnail loader done, enable interface
			InvokeManager.SetText(SWe4FrDBZF, String.Format(Locale.CurrentLocale.__0_images_loaded, num));
			InvokeManager.SetEnabled(hdc4QMCRO5, true);
			InvokeManager.SetEnabled(Q6J4tyqBZE, true);
			InvokeManager.SetEnabled(LO445IERmn, true);
		}

		private void AddPictureBoxToThumbNailsPanel(params object[] parameters)
		{
			var thumbnail = parameters[0] as CheckedPictureBox;
			// parameters[1] is zero-based. imageIndex adds one for the box label, and imageIndex -
			// 1 indexes jp.
			var imageIndex = (int)parameters[1] + 1;
			var thumbnailItem = jp[imageIndex - 1];

			// ZVtiEi5fGi stays true only while this box is being filled and added.
			ZVtiEi5fGi = true;

			// Loading thumbnail
			thumbnail.Size = SelectionPreviewBoxSize;
			thumbnail.WrapMode = ThumbnailFitTypes.FitInside;
			// When BPSiGqaHx4 is set, the image is loaded from the file path of a generated
			// thumbnail. Otherwise it is a fresh copy of the item's current frame.
			if (BPSiGqaHx4)
			{
				thumbnail.Image = new Bitmap(((ThumbnailData)CreateThumbnail(thumbnailItem.GetFileName(), SelectionPreviewBoxSize, thumbnailItem.GetFitType())).ThumbnailPath);
			}
			else
			{
				thumbnail.Image = GetFrame(jp[imageIndex - 1].GetImage(), GetCurFrame(jp[imageIndex - 1]));
			}

			thumbnail.Selected = true;

			thumbnail.Text = imageIndex.ToString();
			hdc4QMCRO5.Controls.Add(thumbnail);

			ZVtiEi5fGi = false;
		}

		private void ClearThumbs()
		{
			hdc4QMCRO5.Controls.Clear();
		}

		private void StopThumbnailLoader()
		{
			if (c6YihqFSam == null)
			{
				return;
			}

			// The flag is set before Abort, so a loop that is still running returns at its next
			// check. Join waits until the thread has ended.
			Kr4iPXhwM0 = true;
			c6YihqFSam.Abort();
			c6YihqFSam.Join();
		}
		
		#endregion

		#region Core Implementation

		private void ResetView()
		{
			ResetView(true);
		}

		private void ResetView(bool showButton)
		{
			// An empty jp throws, and so do the public paths that reach ResetView.
			if (jp.Count == 0)
			{
				throw new Exception(Locale.CurrentLocale.__At_least_one_image_must_e);
			}

			SuspendHandlers();
			gvXiodti72 = 0;
			vJsiAn3Bx4 = 0;
			WpyiXguDd3 = false;

			// The loader is stopped before the panel is cleared, so no box it creates is added
			// after the clear.
			StopThumbnailLoader();
			ClearThumbs();

			if (showButton)
			{
				IUi4uMKf2L.Text = Locale.CurrentLocale.Open_External;
				// The three controls are shown only when more than one item exists.
				IUi4uMKf2L.Visible = s7V4oD9gHJ.Visible = chl4j07ots.Visible = jp.Count > 1;
			}
			else
			{
				IUi4uMKf2L.Visible = false;
			}

			// The range is one-based, from 1 to jp.Count, with 1 selected.
			chl4j07ots.Maximum = jp.Count;
			chl4j07ots.Value = 1;

			QUM4ZHgRen.Visible = jp.Count > 1;

			if(jp.Count > 1)
				UpdateExternalIcons();

			ResumeHandlers();

			// An empty suspend followed by ResumeLayout(true) forces an immediate layout pass
			// after the visibility changes.
			this.SuspendLayout();
			this.ResumeLayout(true);
		}

		private bool ReadyToPrint()
		{
			if (jp.Count == 0)
			{
				ShowException(Locale.CurrentLocale.An_error_occured_while_trying_to_p + Environment.NewLine +
					Locale.CurrentLocale.Please_make_sure_all_images_are_in_the_ + " " +
					Locale.CurrentLocale.and_exists_on_disk, Locale.CurrentLocale.Printing_Error,
					MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads jp at index vJsiAn3Bx4, which ResetView sets to 0.
		/// </summary>
		private PrintItem _currentView
		{
			get
			{
				return jp[vJsiAn3Bx4];
			}
		}

		#endregion

		#region Handlers

        private void MaintainAspectCheckedChanged(object sender, EventArgs e)
		{
			// Every handler below returns at once while NQPitsR2rq is set.
			if (NQPitsR2rq)
				return;

			_currentView.SetMaintainAspect(iE7iKJdTJl.Checked);
			UpdateSizeControls();
			BeginUpdatePreview();
        }

		private void WidthPercentValueChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            SuspendHandlers();
            // Example: with an original width of 200 and 150 percent, the width becomes 300.
            _currentView.SetWidth(_currentView.GetOriginalWidth() * (float)R8IiN4Z9BQ.Value / 100f);
            ju.Value = _currentView.GetDisplayWidth();
            ResumeHandlers();

            // When qDe4fiPmlb is checked and the two percents differ, the other percent is set and
            // the method returns. BeginUpdatePreview runs here only when no sync was needed.
            if (qDe4fiPmlb.Checked && jy.Value != R8IiN4Z9BQ.Value)
            {
                jy.Value = R8IiN4Z9BQ.Value;
                return;
            }

            BeginUpdatePreview();
        }

        private void HeightPercentValueChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            SuspendHandlers();
            _currentView.SetHeight(_currentView.GetBaseHeight() * (float)jy.Value / 100f);
            QEaibQc6co.Value = _currentView.GetHeight();
            ResumeHandlers();

            if (qDe4fiPmlb.Checked && jy.Value != R8IiN4Z9BQ.Value)
            {
                R8IiN4Z9BQ.Value = jy.Value;
                return;
            }

            BeginUpdatePreview();
        }

        private void WidthValueChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            SuspendHandlers();
            _currentView.SetWidth((float)ju.Value);

            // Example: with an original width of 200 and a new width of 300, the percent is 150.
            // Values above R8IiN4Z9BQ.Maximum are clamped to that maximum.
            decimal widthPercent = (decimal)(_currentView.GetWidth() / _currentView.GetOriginalWidth() * 100f);
            if (widthPercent <= R8IiN4Z9BQ.Maximum)
            {
                R8IiN4Z9BQ.Value = widthPercent;
            }
            else
            {
                R8IiN4Z9BQ.Value = R8IiN4Z9BQ.Maximum;
            }

            ResumeHandlers();
            if (qDe4fiPmlb.Checked && jy.Value != R8IiN4Z9BQ.Value)
            {
                jy.Value = R8IiN4Z9BQ.Value;
                return;
            }

            BeginUpdatePreview();
        }

        private void HeightValueChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            SuspendHandlers();
            _currentView.SetHeight((float)QEaibQc6co.Value);

            // This percent is taken against GetOriginalHeight, while HeightPercentValueChanged
            // scales GetBaseHeight.
            decimal heightPercent = (decimal)(_currentView.GetHeight() / _currentView.GetOriginalHeight() * 100f);
            if (heightPercent <= jy.Maximum)
            {
                jy.Value = heightPercent;
            }
            else
            {
                jy.Value = jy.Maximum;
            }

            ResumeHandlers();
            if (qDe4fiPmlb.Checked && jy.Value != R8IiN4Z9BQ.Value)
            {
                R8IiN4Z9BQ.Value = jy.Value;
                return;
            }

            BeginUpdatePreview();
        }

        private void LinkPercentCheckedChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            // Both percents are set to the larger one, so 80 and 120 become 120 each. This runs
            // whenever the box changes, whether it is checked or cleared.
            if (R8IiN4Z9BQ.Value < jy.Value)
            {
                R8IiN4Z9BQ.Value = jy.Value;
                return;
            }

            jy.Value = R8IiN4Z9BQ.Value;
        }

        private void LeftValueChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            _currentView.SetLeft((float)TTRiLGC2Dk.Value);
            BeginUpdatePreview();
        }

        private void TopValueChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            _currentView.SetTop((float)GpYiWOD9yB.Value);
            BeginUpdatePreview();
        }

        private void CenterCheckedChanged(object sender, EventArgs e)
        {
            if (NQPitsR2rq)
                return;

            // Only the centered flag is stored here. The left and top values are left as they are.
            _currentView.SetCentered(HRIiDfEobs.Checked);
            BeginUpdatePreview();
        }

		private void OkButtonClick(object sender, EventArgs e)
		{
			// Print is called directly, without calling ReadyToPrint first.
			Print();
		}

		#endregion
	}
}
