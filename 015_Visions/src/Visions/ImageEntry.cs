using System.Drawing;

public sealed class ImageEntry
{
	Bitmap image;
	string path;
	string fname;

	public ImageEntry(string path, string fname, Bitmap image)
	{
		this.path = path;
		this.fname = fname;
		this.image = image;
	}

	public string GetOriginalPath()
	{
		return path;
	}
	
	public string GetOutputPath()
	{
		return fname;
	}
	
	public Bitmap GetBitmap()
	{
		return image;
	}
}
