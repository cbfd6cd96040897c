#region IAlbumCommands
/// <summary>
/// Represents commands applied to albums
/// </summary>
public interface IAlbumCommands
{
	/// <summary>
	/// Refresh albums
	/// </summary>
	void Refresh();

	/// <summary>
	/// Close albums
	/// </summary>
	void Close();

	/// <summary>
	/// Select album
	/// </summary>
	/// <param name="albumName">Album name</param>
	void SelectAlbum(string albumName);

	/// <summary>
	/// Remove album
	/// </summary>
	/// <param name="albumName">Album name</param>
	void RemoveAlbum(string albumName);
}
#endregion
