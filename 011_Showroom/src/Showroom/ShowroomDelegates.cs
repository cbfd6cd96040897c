namespace Dranefen.Showroom
{
	/// <summary>Handles an event of a showroom item picked by the mouse.</summary>
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	/// <summary>Handles an event of a board.</summary>
	public delegate void BoardEventEventHandler(object sender, BoardEventArgs e);

	/// <summary>Handles the cleaning of a saved board state.</summary>
	public delegate void BoardStateEventHandler(object sender, BoardStateEventArgs e);

	/// <summary>Handles the progress of the texture loading.</summary>
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
