/*
 * Lists the kinds of preview image, with NotAvailable as zero.
 */
namespace Dranefen.PluginsInterface
{
	public enum PreviewImageTypes
	{
		NotAvailable = 0,
		SourcePreviewImage = 1,
		DynamicSingle = 2,
		DynamicBeforeAfter = 3,
		DynamicSquare = 4,
	}
}
