namespace Dranefen.Showroom
{
	public enum ShowroomCommands
	{
		None,
		Default,
		RotateClockwise,
		RotateCounterClockwise,
		NextThumbnailLevel,
		PreviousThumbnailLevel,
		StartLasso,
		ThumbnailsSizeUp,
		ThumbnailsSizeDown,
		RemoveBoard,
		RemoveAllBoards,
		StartSlideshow,
		AddAllToBasket,
		SelectAll
	}
}
