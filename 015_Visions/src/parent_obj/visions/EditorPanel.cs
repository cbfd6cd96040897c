/*
 * Connects the editor panel's plugin state saving, image drag-and-drop, upload, selection settings
 * and multi-frame image navigation to the panel's shared fields. For an image with more than one
 * frame, InitializeFrames sizes the frame cache HFjKGcUXRS and the per-frame array aaw to the
 * frame count yDg4bDgpdj. It loads frame 0 at once, and LoadFrame fills every other slot on first
 * request by reopening the file at ieT4APGZPQ. The next, previous and frame-number handlers move
 * the current index aay within 0 to yDg4bDgpdj - 1 and then redraw through ShowCurrentFrame.
 * InitializeFrames must run before any frame is requested, because it allocates the arrays that
 * LoadFrame indexes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;
using System.ComponentModel;
using System.IO;
using Dranefen.Flickr;
using Dranefen.PluginsInterface;
using System.Collections.Generic;
using Dranefen.GUI.PanelsHost;
using Dranefen.General.Controls;
using Dranefen.PluginServices;
using Dranefen.Imaging;

namespace Dranefen.Editor
{
	public sealed partial class EditorPanel: BaseApplicationPanel
	{
		#region Methods (24) 


		//Public Methods (1) 

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void                 SavePanelState() {
			vQHMZFRnyt(this);
			// Walks the settings editors, which are keyed by plugin Guid, and writes each editor's
			// panel state back to the matching plugin's configuration.
			IEnumerator<KeyValuePair<Guid, PluginSettingsEditor>> enumerator = this.w2L4CpH4lg.GetEnumerator();
			try {
				while (enumerator.MoveNext()) {
					KeyValuePair<Guid, PluginSettingsEditor> current = enumerator.Current;
					// A Guid is looked up among filtering plugins first and among artwork plugins
					// only if that lookup gives no controller.
					BasePluginController basePluginController = (object)PluginsManager.FilteringPlugins[current.Key] as BasePluginController;
					if (basePluginController == null)
						basePluginController = (object)PluginsManager.ArtworkPlugins[current.Key] as BasePluginController;
					StateEnabledPluginConfiguration enabledPluginConfiguration;
					// A Guid found in neither collection is skipped, so nothing is saved for it.
					if (basePluginController != null) {
						enabledPluginConfiguration = basePluginController.BaseInstance.Configuration as StateEnabledPluginConfiguration;
						// The dialog state is copied into the configuration before
						// SaveConfiguration, so the value that is saved is the current one.
						enabledPluginConfiguration.DialogState = ((DialogState)this.w2L4CpH4lg[current.Key].PluginPanelState);
						((Dranefen.General.Configuration)enabledPluginConfiguration).SaveConfiguration();
					}
				}
			} finally {
				// Disposing in finally frees the enumerator even when a plugin save throws, as a
				// foreach loop would.
				enumerator.Dispose();
			}
		}


		//Private Methods (23) 

		private void                  OnActionLinkClicked (object sender, LinkLabelLinkClickedEventArgs e) {
			this.pJpRikBHx();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string                 GetFormatFilter  (ImageFormat format) {
			// Formats are matched by Guid rather than by reference, so a format read from a file
			// still matches the static ImageFormat instances.
			if (format.Guid == adm().Guid) {
				return (global::n.am("BABfJyNGzU1EzvzqhU"));
			}
			if (format.Guid == ImageFormat.Bmp.Guid)
				return (global::n.am("BABfJyNGzU1EzvzqhU"));
			if (format.Guid == ImageFormat.Png.Guid) {
				return (global::n.am("DABfJyNGzU1EzvzqhU"));
			}
			if (format.Guid == ImageFormat.Gif.Guid)
				return (global::n.am("BABfJyNGzU1EzvzqhU"));
			if (format.Guid == ImageFormat.Jpeg.Guid)
				return (global::n.am("EABfJyNGzU1EzvzqhU"));
			// Any format outside the five checked ends in an exception rather than a default
			// filter.
			throw (new Exception(global::n.am("VQBuAHIAZQBjAG8AZwBuAGkAegBlAGQAIABmAG8AcgBtAGEAdAAhAA==")));
		}
		private void                  OnImageDragEnter (object sender, DragEventArgs e) {
			// Link is offered for the three payload kinds that OnImageDragDrop can read, and the
			// drop is refused for anything else.
			if (e.Data.GetDataPresent(typeof(GraphicImagesList)) || e.Data.GetDataPresent(typeof(List<string>)) || e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Link;
			else
				e.Effect = DragDropEffects.None;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnImageDragDrop  (object sender, DragEventArgs e) {
			GraphicImagesList images;
			string[] files;
			List<string> paths;
			// The checks run in a fixed order: image list, then file drop, then string list. Only
			// the first item of the matched payload is opened, and any further items are ignored.
			if (e.Data.GetDataPresent(typeof(GraphicImagesList))) {
				images = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
				if (images != null && images.Count > 0)
					this.SetImage(images[0].Tag as string);
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				files = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (files.Length > 0)
					this.SetImage(files[0]);
			} else if (e.Data.GetDataPresent(typeof(List<string>))) {
				paths = e.Data.GetData(typeof(List<string>)) as List<string>;
				if (paths.Count > 0)
					this.SetImage(paths[0]);
			}
		}
		private void                  OnActionClick    (object sender, EventArgs e) {
			this.pJpRikBHx();
		}
		private void                  OnCloseClick     (object sender, EventArgs e) {
			this.UnloadPanel(false);
		}
		private void                  OnUploadClick    (object sender, EventArgs e) {
			this.upload();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  upload           () {
			// The upload goes ahead only when ApNVYLSN3t returns true.
			if (ApNVYLSN3t(global::n.am("")))
            {
                // A single-item batch is built. When nTA4dU5PBy is non-empty it is passed
                // alongside the path; otherwise the second argument comes from UTVM6whdbI applied
                // to the same path.
                PhotoUploadDetails[] arr = {
                    !string.IsNullOrEmpty(nTA4dU5PBy)?
                        new PhotoUploadDetails(ieT4APGZPQ, nTA4dU5PBy)
                        :new PhotoUploadDetails(ieT4APGZPQ, (string)UTVM6whdbI(ieT4APGZPQ), (string)null) };
			    FlickrPanel.UploadPhotos(arr,this);
            }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnSelectionSettingsClick (object sender, EventArgs e) {
			// The using block disposes the dialog whether or not it was confirmed.
			using (cxbMYOM3QTd04sr4kC.Yv01WINDcoEAnFQXIV dialog = new cxbMYOM3QTd04sr4kC.Yv01WINDcoEAnFQXIV()) {
				dialog.gh(Configuration.SelectionType);
				dialog.gi(new Size(Configuration.SelectionAspectWidth, xDwiG55APM(Configuration)));
				adp(dialog, new Size(Configuration.SelectionFixedWidth, Configuration.SelectionFixedHeight));
				// Configuration and the picture box change only on OK, and cancelling leaves both
				// as they were.
				if (((System.Windows.Forms.Form)dialog).ShowDialog((System.Windows.Forms.IWin32Window)this) == DialogResult.OK) {
					Configuration.SelectionType = dialog.F6KLDAu7E();
					adq(Configuration, dialog.veT6ET4PV().Width);
					Configuration.SelectionAspectHeight = WPdMa7J2P0(dialog).Height;
					Configuration.SelectionFixedWidth = adr(dialog).Width;
					Configuration.SelectionFixedHeight = dialog.CaiS1XSHG().Height;
					AdvancedPictureBox.SelectionTypes selectionType = dialog.F6KLDAu7E();
					s4fjCXBxMO(this.K1XIvW3vJa, selectionType);
					this.rY5KBw5Tv2 = selectionType;
					// The width is cast to float before dividing, so a 4 by 3 aspect gives about
					// 1.333 rather than the integer result 1.
					this.K1XIvW3vJa.SelectionAspectRatio = this.yuPKVwlgFs = (float)dialog.veT6ET4PV().Width / dialog.veT6ET4PV().Height;
					lyHiV8VBnj(this.K1XIvW3vJa, adr(dialog));
				}
			}
		}
		private void                  OnUploadMenuClick(object sender, EventArgs e) {
			this.upload();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnSelectedPanelChanged (object sender, HostedPanelEventArgs e) {
			if (e.SelectedPanel == this.gnXkwZuRj7)
			{
				this.NDQJZCXuR();
			}
			else
			{
				this.abg();
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnNextFrameClick (object sender, EventArgs e) {
			// The modulo wraps past the last frame: with 5 frames, index 4 becomes 0.
			this.aay = (this.aay + 1) % this.yDg4bDgpdj;
			this.ShowCurrentFrame();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnPreviousFrameClick (object sender, EventArgs e) {
			// Stepping back from the first frame wraps to the last: with 5 frames, index 0 becomes
			// 4.
			this.aay--;
			if((this.aay < 0))
			{
				this.aay = this.yDg4bDgpdj - 1;
			}
			this.ShowCurrentFrame();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnFrameNumberChanged (object sender, EventArgs e) {
			// The idle command is created with the value 200 and gets its OnFrameNumberIdle
			// handler only once. Later changes only call ads on the existing command, so the
			// handler is not attached twice.
			if((this.uPJ4SBYWDw == null))
			{
				this.uPJ4SBYWDw = new OnIdleCommand(200);
				EdiM09TiJ3(this.uPJ4SBYWDw, new EventHandler(this.OnFrameNumberIdle));
			}
			ads(this.uPJ4SBYWDw);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  OnFrameNumberIdle (object sender, EventArgs e) {
			adt(this, new InvokeHandler(this.ApplyFrameNumber));
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  ApplyFrameNumber () {
			// While A614zZ7Khc is set, a nested call made during ShowCurrentFrame returns at once
			// instead of applying the number again.
			if (this.A614zZ7Khc)
				return;
			this.A614zZ7Khc = true;
			// The control counts from 1 and the index from 0, so a shown value of 3 selects index
			// 2.
			this.aay = ((int)this.hkmkYvPJN9.Value) - 1;
			this.ShowCurrentFrame();
			this.A614zZ7Khc = false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  InitializeFrames (Bitmap image) {
			// The counters and the multi-frame flag are reset first, so a null image or one with a
			// single frame ends in the single-frame branch.
			this.aaz = 0;
			this.yDg4bDgpdj = 0;
			this.aay = 0;
			this.VIX4gejKpo = false;
			if(((image != null &&image.FrameDimensionsList != null)))
			{
				// Only the first frame dimension of the image is used.
				this.yNZ4yTWfHR = new FrameDimension(image.FrameDimensionsList[0]);
				this.yDg4bDgpdj = (this.yNZ4yTWfHR != null)?image.GetFrameCount(this.yNZ4yTWfHR):0;
				// The multi-frame flag is set inside the condition. The cache arrays are created
				// only when there is more than one frame.
				if ((this.VIX4gejKpo = (this.yDg4bDgpdj > 1))) {
					this.aaw = new anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5[this.yDg4bDgpdj];
					this.kXx47ElHal = this.aaw[0];
					this.HFjKGcUXRS = new Bitmap[this.yDg4bDgpdj];
					this.HFjKGcUXRS[0] = this.LoadFrame(image, 0);
				}
			}
			if ((this.VIX4gejKpo)) {
				// The control's maximum equals the frame count because the control counts from 1.
				this.hkmkYvPJN9.Maximum = this.yDg4bDgpdj;
				this.VT0kSNJWgU.Text = global::n.am("bwBmACAA") + this.yDg4bDgpdj.ToString();
				this.d7wkJwF11B.Visible = true;
			} else {
				// A single-frame image gets one history object sized by MaximumHistoryItems and no
				// frame dimension, and the frame controls are hidden.
				this.kXx47ElHal = new anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5(Configuration.MaximumHistoryItems);
				this.yNZ4yTWfHR = (FrameDimension)null;
				this.d7wkJwF11B.Visible = false;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Bitmap                GetFrame         (int index) {
			// Passing null makes LoadFrame reopen the file at ieT4APGZPQ instead of using an
			// already open bitmap.
			return this.LoadFrame((Bitmap)null, index);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Bitmap                LoadFrame        (Bitmap source, int index) {
			Bitmap bitmap = null;
			FileStream fileStream = null;
			// A filled slot is returned as it is, so each frame is decoded at most once.
			if (((this.HFjKGcUXRS[index] == null))) {
				try {
					if (source == null) {
						// FileShare.ReadWrite lets the file be opened here while other handles on
						// it stay open.
						fileStream = new FileStream(this.ieT4APGZPQ, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						bitmap = System.Drawing.Image.FromStream(fileStream, true, false) as Bitmap;
					} else {
						bitmap = source;
					}
					// Each frame that is loaded gets a fresh aaw entry, sized from
					// SxuMNyIuwt(Configuration).
					this.aaw[index] = new anEhCQyNkZy8XSB3gJ.fTy96S6PF2gINZY3c5(SxuMNyIuwt(Configuration));
					// The frame is selected before FTPx9nRx3 runs, so that call sees the requested
					// frame rather than the first one.
					bitmap.SelectActiveFrame(this.yNZ4yTWfHR, index);
					this.HFjKGcUXRS[index] = FTPx9nRx3(bitmap);
					// aaz counts how many frames have been loaded since InitializeFrames reset it
					// to 0.
					this.aaz++;
				} finally {
					// Only the stream and bitmap this method opened are closed. A bitmap passed in
					// by the caller is left for the caller to dispose.
					if (source == null) {
						if (fileStream != null) {
							fileStream.Close();
							fileStream = null;
						}
						if (bitmap != null) {
							bitmap.Dispose();
							bitmap = null;
						}
					}
				}
			}
			return this.HFjKGcUXRS[index];
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void                  ShowCurrentFrame () {
			this.uG9VMVOvAR(true);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ImageCodecInfo        GetCodec         () {
			ImageCodecInfo imageCodecInfo = default;
			// The codec is taken from the file name first, and the format in Zmw4uE2L9I is tried
			// only if that gives null. Both can fail, so the result may be null.
			imageCodecInfo = ImagingHelpers.GetCodecFromFilename(this.ieT4APGZPQ);
			if((imageCodecInfo == null))
			{
				imageCodecInfo = ImagingHelpers.GetCodecFromFormat(this.Zmw4uE2L9I);
			}
			return imageCodecInfo;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetExtensionForFilterIndex(int    index) {
			// Indexes 2 to 5 each have their own value, and every other index, including 1, falls
			// to the default.
			switch (index)
			{
					case 2:
						return (global::n.am("dABpAGYA"));
					case 3:
						return (global::n.am("YgBtAHAA"));
					case 4:
						return (global::n.am(""));
					case 5:
						return (global::n.am("ZwBpAGYA"));
					default:
						return (global::n.am("cABvAHAAZQB0AHkAAAE="));
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetFreeFileName(string    pattern) {
			// Candidates are numbered from 1 upward, and the first one that ZhxiHUXXe3 rejects is
			// returned. For example, if the names for 1 and 2 are taken, the name for 3 comes
			// back. Null is returned only when every number up to int.MaxValue - 1 is taken.
			for (int index = 1;(index) < int.MaxValue;index++) {
                string str = (string)f7viXfmOmm(pattern, index.ToString());
                if (ZhxiHUXXe3(str))
                {
                    continue;
                }
				return str;
			}
			return (null);
		}
		#endregion Methods
	}
}
