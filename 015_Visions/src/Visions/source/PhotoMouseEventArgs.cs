using Dranefen.FlickrServices;
using System;
using System.Windows.Forms;

internal sealed class PhotoMouseEventArgs : EventArgs
{
	private string photoId;

	private FullPhotoDetails photo;

	private MouseEventArgs mouseArgs;

	public PhotoMouseEventArgs(FullPhotoDetails photoDetails, MouseEventArgs e)
	{
		this.photo = photoDetails;
		this.photoId = photoDetails.ID;
		this.mouseArgs = e;
	}

	public string GetPhotoId()
	{
		return this.photoId;
	}

	public FullPhotoDetails GetPhoto()
	{
		return this.photo;
	}

	public MouseEventArgs GetMouseArgs()
	{
		return this.mouseArgs;
	}
}
