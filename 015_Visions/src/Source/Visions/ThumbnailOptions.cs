/*
 * ThumbnailOptions holds a resize target that acts as both IViewBinder and IPhotoSource. The
 * target can be a fixed pixel size, separate or uniform scale factors, or a size the user picks in
 * a ResizeDialog when BindTo runs on an interactive instance. TryGetThumbnail replaces the
 * caller's bitmap with a letterboxed copy at that size. The target fields are shared. Constructors
 * or BindTo set them, and in relative mode TryGetThumbnail overwrites them for each image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.Global;
using Dranefen.GUI.Dialogs;
using Dranefen.Thumbnails;

namespace Dranefen.Visions
{
	public sealed class ThumbnailOptions : IViewBinder, IPhotoSource
	{
		private float scaleY;
		private float scaleX;
		private Control owner;
		private bool interactive;
		private bool bound;
		private int targetWidth;
		private int targetHeight;
		private ResizeMode mode;
		private string title = StringDecryptor.DecryptString(-949645640);

        public ThumbnailOptions(int width, int height)
		{
            title = String.Format(StringDecryptor.DecryptString(-949645657), width, height);
			mode = ResizeMode.Absolute;
            targetHeight = height;
            targetWidth = width;
		}

        public ThumbnailOptions(float width, float height)
		{
			title = String.Format(StringDecryptor.DecryptString(-949645689), width, height);
			mode = ResizeMode.Relative;
            scaleX = width;
            scaleY = height;
		}

        public ThumbnailOptions(float mul)
		{
			// One of two words is chosen by whether mul is below 1, followed by the percent
			// change; mul 1.5 gives 50 and mul 0.75 gives 25.
			title = String.Format(StringDecryptor.DecryptString(-949645476), mul < 1 ? StringDecryptor.DecryptString(-949645528) : StringDecryptor.DecryptString(-949645509), Math.Abs((int)((mul - 1) * 100)));
			mode = ResizeMode.Relative;
            scaleX = mul;
            scaleY = mul;
		}

		public ThumbnailOptions()
		{
			interactive = true;
		}

		public string GetTitle() { return title; }

		public bool HasMore() { return true; }

		public bool TryGetThumbnail(string file, ref Bitmap dest)
		{
			switch(mode)
			{
				case ResizeMode.Relative:
					// The relative target is recomputed from each source bitmap: 800x600 at scale
					// 0.5 gives 400x300.
					targetWidth = (int)(dest.Width * scaleX);
					targetHeight = (int)(dest.Height * scaleY);
					break;
			}

			// Each side is kept within 1..10000, so a tiny scale that rounds to 0 still yields 1
			// pixel.
			targetWidth = Math.Min(Math.Max(targetWidth, 1), 10000);
			targetHeight = Math.Min(Math.Max(targetHeight, 1), 10000);

            Size size = new Size(targetWidth, targetHeight);
			ThumbnailAttributes args = new ThumbnailAttributes(size, ThumbnailFitTypes.LetterboxToSize);
			args.LeaveEmptyRegions = false;
			Bitmap bmp = ThumbnailCreator.FromImage(dest, args);
			// The caller's reference now points to the resized bitmap, and the method reports
			// success every time.
			dest = bmp;
			return true;
		}

		public string ResolveUrl(string file)
		{
			return file;
		}

		public void BindTo(Control ctrl)
		{
			// A non-interactive instance counts as bound without showing any UI.
			if(!interactive)
			{
				bound = true;
				return;
			}

			// The call is re-run on the control's UI thread, where the modal dialog has to be
			// shown.
			if(ctrl.InvokeRequired)
			{
				ctrl.Invoke(new InvokeHandler(BindTo), ctrl);
				return;
			}

			owner = ctrl;
			ResizeDialog dialog = new ResizeDialog(new Size(1024, 768), true);
			dialog.HelpRequested += OnHelpRequested;
			DialogResult result = dialog.ShowDialog(ctrl);
            
            // Only OK switches to an absolute size from the dialog; cancelling leaves the instance
            // unbound.
            if(result == DialogResult.OK)
            {
                mode = ResizeMode.Absolute;
                targetWidth = dialog.NewSize.Width;
                targetHeight = dialog.NewSize.Height;
                bound = true;
            }
            else
            {
                bound = false;
            }
		}

		public bool IsBound()
		{
			return bound;
		}

		private void OnHelpRequested(object oo, HelpEventArgs hea)
		{
			MainApplication.ShowHelp(owner, ApplicationHelpTopics.OutputResize);
		}

		/// <summary>
		/// Matches BindTo's signature so that Control.Invoke can call it.
		/// </summary>
		private delegate void InvokeHandler(Control ctrl);
	}
}
