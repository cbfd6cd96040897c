/// <summary>
/// Carries a bitmap and its ID string, set once by the constructor and returned as given by
/// GetImage and GetText.
/// </summary>
public sealed class ImageLoadedEventArgs : System.EventArgs {
	private string mID;	
	private System.Drawing.Bitmap mBitmap;
		
	public ImageLoadedEventArgs(System.Drawing.Bitmap bitmap,
										 string ID) {
		mBitmap = bitmap;
		mID = ID;
	}
	
	public System.Drawing.Bitmap GetImage() {
		return mBitmap;
	}
	
	public string GetText() {
		return mID;
	}
}
