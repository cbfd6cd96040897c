/*
 * Public-field record that XmlSerializer writes for each cached file: name, write time, statistics
 * and version stamp.
 */
using Dranefen.Imaging;

namespace Dranefen.Plugins.Searching
{
	public class ImageStatsCacheItem
	{
		public string Filename;
		public System.DateTime Modified;
		public Dranefen.Imaging.ImageStats Statistics;
		public string CreatedWithVersion;

		public ImageStatsCacheItem()
		{
		}
	}
}
