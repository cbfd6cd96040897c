#region IAlbumsManagerConsumer
/// <summary>
/// Represents object that uses albums manager
/// </summary>
public interface IAlbumsManagerConsumer
{
	/// <summary>
	/// Attach albums manager
	/// </summary>
	/// <param name="manager">Albums manager</param>
	void Attach(Dranefen.Showroom.Albums.AlbumsManager manager);
}
#endregion
