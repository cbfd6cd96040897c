/*
 * Lists which surface an artwork operation takes as input, with OriginalImage as zero.
 */
namespace Dranefen.PluginsInterface.Artwork
{
	public enum InputSurface
	{
		OriginalImage = 0,
		LastLayer = 1,
		LastImage = 2,
	}
}
