/*
 * Wraps one rotate or flip as a photo operation: the constructor stores the RotateFlipType and
 * picks a title for it. TryGetThumbnail then applies that transform to the bitmap it is given and
 * swaps the caller's bitmap for a rotated copy.
 */
using System.Drawing;

public sealed class RotateFlipOperation : IPhotoSource
{
	string description;
	RotateFlipType rotation;

	public RotateFlipOperation(RotateFlipType rotation)
	{
		// The switch both stores the rotation and chooses the title. A value that matches no case
		// leaves description null, so GetTitle then returns null.
		switch (this.rotation = rotation)
		{
			case RotateFlipType.Rotate180FlipNone:
				description =
				 StringDecryptor.DecryptString(-949645545);
				break;
			case RotateFlipType.Rotate270FlipNone:
				description =
				 StringDecryptor.DecryptString(-949645554);
				break;
			case RotateFlipType.Rotate270FlipX:
				description =
				 StringDecryptor.DecryptString(-949645344);
				break;
			case RotateFlipType.Rotate90FlipNone:
				description =
				 StringDecryptor.DecryptString(-949645368);
				break;
			case RotateFlipType.Rotate90FlipX:
				description =
				 StringDecryptor.DecryptString(-949645379);
				break;
			case RotateFlipType.RotateNoneFlipNone:
				description =
				 StringDecryptor.DecryptString(-949645436);
				break;
			case RotateFlipType.RotateNoneFlipX:
				description =
				 StringDecryptor.DecryptString(-949634270);
				break;
			case RotateFlipType.Rotate180FlipX:
				description =
				 StringDecryptor.DecryptString(-949634062);
				break;
			default:
				break;
		}
	}

	#region IPhotoSource Members

	public string GetTitle()
	{
		return description;
	}

	public bool HasMore()
	{
		return true;
	}

	public bool TryGetThumbnail(string file, ref Bitmap image)
	{
		// libgdiplus does not flip a bitmap that a Graphics has drawn on: a copy is flipped
		Bitmap copy = image.Clone(new Rectangle(0, 0, image.Width, image.Height), image.PixelFormat);
		// The original is disposed and the ref is replaced, so the caller must not use any other
		// reference it still holds to the old bitmap.
		image.Dispose();
		image = copy;
		image.RotateFlip(rotation);
		return true;
	}

	public string ResolveUrl(string file)
	{
	   return file;
	}
	#endregion
}
