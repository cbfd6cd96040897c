/*
 * Details of one processed part: an ID, a settable completed-pixel count, and top and bottom
 * integer arrays.
 */
namespace Dranefen.PluginsInterface.Filtering
{
	public interface IProcessedPartDetails
	{
		int ID
		{
			get;
		}

		long CompletedPixels
		{
			get;
			set;
		}

		int[] PartTop
		{
			get;
		}

		int[] PartBottom
		{
			get;
		}
	}
}
