/*
 * Lists blending targets as numbered values, with None as zero.
 */
namespace Dranefen.PluginsInterface.Artwork
{
	public enum BelndingTargets
	{
		None = 0,

		CurrentImage = 1,

		PreviousLayer = 2,
	}
}
