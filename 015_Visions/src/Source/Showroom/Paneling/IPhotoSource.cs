using System.Drawing;

#region IPhotoSource
/// <summary>
/// Represents source of photos
/// </summary>
public interface IPhotoSource
{
	/// <summary>
	/// Get source title
	/// </summary>
	/// <returns>Title</returns>
	string GetTitle();

	/// <summary>
	/// Detect, are there more photos
	/// </summary>
	/// <returns>True if there are more photos, else false</returns>
	bool HasMore();

	/// <summary>
	/// Try to get thumbnail of photo
	/// </summary>
	/// <param name="name">Photo name</param>
	/// <param name="thumbnail">Thumbnail</param>
	/// <returns>True if thumbnail was got, else false</returns>
	bool TryGetThumbnail(string name, ref Bitmap thumbnail);

	/// <summary>
	/// Resolve photo URL
	/// </summary>
	/// <param name="name">Photo name</param>
	/// <returns>Photo URL</returns>
	string ResolveUrl(string name);
}
#endregion
