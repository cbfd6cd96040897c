/*
 * Asks the user for an export folder, an image format and an extra option through a modal form,
 * then maps source paths to output paths using the chosen folder and extension. BindTo must run
 * and return OK, making IsBound true, before ResolveUrl, GetTitle and HasMore reflect the user's
 * choice.
 */
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using Dranefen.General;
using Dranefen.General.Imaging;
using Dranefen.Imaging;
using Dranefen.GUI;

public sealed class ImageExportDialog : IViewBinder, IPhotoSource
{
	private Control owner;
	private bool validResult;
	private string saveExtension;
	private ImageCodecInfo saveCodec = null;
	private string savePath;
	private bool savePageNumber;
	private string oFilter = StringDecryptor.DecryptString(-949649280);

	public ImageExportDialog() {}

	private void SetSaveImageCodec(ImageFormat format)
	{
		saveCodec = ImagingHelpers.GetCodecFromFormat(format);
		saveExtension = Extensions.GetDefaultExtension(saveCodec);
		oFilter = string.Format(StringDecryptor.DecryptString(-949649266), Extensions.SupportedImageTitles[format]);
	}

	public string GetTitle()
	{
		return oFilter;
	}

	public bool HasMore()
	{
		return savePageNumber;
	}

	public void BindTo(Control control)
	{
		// Re-enters itself on the control's UI thread and then returns, so the modal form is
		// always shown on that thread.
		if (control.InvokeRequired)
		{
			control.Invoke(new InvokeControlHandler(BindTo), new object[] { control });

			return;
		}

		// Cleared first so that a cancelled dialog leaves IsBound false, even after an earlier
		// successful call.
		this.validResult = false;
		this.owner = control;

		ImageExportForm fd = new ImageExportForm();

		DialogResult dr = fd.ShowDialog(control);

		if (dr == DialogResult.OK)
		{
			this.savePageNumber = fd.IsExtraOptionChecked();
			this.savePath = fd.GetFolderPath();
			this.SetSaveImageCodec(fd.GetSelectedFormat());
			this.validResult = true;
		}
	}

	public bool IsBound()
	{
		return validResult;
	}

	public bool TryGetThumbnail(string title, ref Bitmap bitmapForSaving)
	{
		return true;
	}

	public string ResolveUrl(string path)
	{
		// Example: path "scans\p1.tif" with extension "png" and folder "out" gives "out\p1.png".
		// With no folder set, it gives "scans\p1.png".
		string epath = System.IO.Path.ChangeExtension(path, saveExtension);

		if (string.IsNullOrEmpty(savePath))
			return epath;

		return System.IO.Path.Combine(savePath, System.IO.Path.GetFileName(epath));
	}

	private delegate void InvokeControlHandler(Control control);
}
