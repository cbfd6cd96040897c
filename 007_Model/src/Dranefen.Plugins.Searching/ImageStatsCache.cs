/*
 * Keeps image statistics for each file, keyed by filename, and rebuilds an entry when the file's
 * last write time is later than the stored one. Load reads the cache from an XML file through
 * XmlSerializer, which calls ReadXml; entries stamped with a different CreatedWithVersion are
 * dropped there. GetCachedItem marks the cache dirty whenever it adds or replaces an entry. Save
 * then writes it back through WriteXml, but only while it is dirty.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using Dranefen.Imaging;
using System.Xml.Schema;

namespace Dranefen.Plugins.Searching
{
	public class ImageStatsCache : IXmlSerializable
	{
		private const string PluginVersion = "1.0";

		/// <summary>
		/// Starts false, including after Load, so Save does nothing until GetCachedItem has
		/// generated at least one entry.
		/// </summary>
		private bool _dirty;

		/// <summary>
		/// Keys are the filename strings exactly as callers pass them, so two different path
		/// spellings of one file get separate entries.
		/// </summary>
		private Dictionary<string, ImageStatsCacheItem> Items = new Dictionary<string, ImageStatsCacheItem>();

		private const string VersionTag = "version";
		private const string ItemsTag = "items";
		/// <summary>
		/// Set only by ReadXml from the items element; it stays null for a cache that was never
		/// read from a file.
		/// </summary>
		private string _version;

		public string Version
		{
			get
			{
				return _version;
			}
		}

		// NOTE: new instances of this class
		// should not be created using the new keyword
		// because then they're always empty.
		// Instances should always be obtained from the Load method
		// because it sets the version correctly
		// and look in the local store to get the
		// last persisted version.
		public ImageStatsCache()
		{
		}

		public ImageStatsCacheItem GetCachedItem(string filename)
		{
			ImageStatsCacheItem result = null;

			FileInfo fi = new FileInfo(filename);

			if (false == this.Items.ContainsKey(filename))
			{
				Imaging.ImageStats stats = GenerateStats(filename);

				result = new ImageStatsCacheItem { Filename = filename, Modified = fi.LastWriteTime, Statistics = stats };

				this.Items.Add(filename, result);

				_dirty = true;
			}
			else
			{
				// Only a strictly later write time regenerates; an equal or earlier time returns
				// the stored item unchanged.
				if (fi.LastWriteTime.CompareTo(this.Items[filename].Modified) > 0)
				{
					_dirty = true;

					Items.Remove(filename);

					Imaging.ImageStats stats = GenerateStats(filename);

					result = new ImageStatsCacheItem { Filename = filename, Modified = fi.LastWriteTime, Statistics = stats };

					Items.Add(filename, result);
				}
				else
				{
					result = this.Items[filename];
				}
			}

			return result;
		}

		/// <summary>
		/// Decodes the file with embedded colour management on and image validation off, then
		/// passes the Bitmap to ImagingHelpers.GetImageStats. The finally block releases the bitmap
		/// and stream even when decoding throws; the exception still reaches GetCachedItem's
		/// caller.
		/// </summary>
		private static Imaging.ImageStats GenerateStats(string filename)
		{
			Imaging.ImageStats result = null;

			FileStream fs = null;
			Bitmap bm = null;
			try
			{
				fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

				bm = Image.FromStream(fs, true, false) as Bitmap;

				result = ImagingHelpers.GetImageStats(bm);
			}
			finally
			{
				if (bm != null)
				{
					bm.Dispose();
				}

				if (fs != null) fs.Close();
			}

			return result;
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// Moves from the outer element onto the items element written by WriteXml, so the
			// version attribute can be read from it.
			reader.Read();

			_version = reader.GetAttribute(VersionTag);

			reader.ReadStartElement(ItemsTag);

			XmlSerializer serializer = new XmlSerializer(typeof(ImageStatsCacheItem));

			this.Items.Clear();

			// Each pass deserializes one item until the closing items tag is reached.
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				ImageStatsCacheItem item = serializer.Deserialize(reader) as ImageStatsCacheItem;

				// Skips items created with outdated version
				if ((item != null) && (item.CreatedWithVersion == PluginVersion))
				{
					// A duplicate filename makes Add throw; when called from Load, that exception
					// is caught and an empty cache is used instead.
					this.Items.Add(item.Filename, item);
				}
			}

			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ImageStatsCacheItem));
			writer.WriteStartElement(ItemsTag);
			writer.WriteAttributeString(VersionTag, PluginVersion);

			foreach (KeyValuePair<string, ImageStatsCacheItem> entry in this.Items)
			{
				// Stamps every entry with the current version so ReadXml keeps it on the next
				// load.
				entry.Value.CreatedWithVersion = PluginVersion;

				serializer.Serialize(writer, entry.Value);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// A missing file returns a new empty cache, and so does any failure while opening or
		/// deserializing, such as malformed XML.
		/// </summary>
		public static ImageStatsCache Load(string sourceFile)
		{
			ImageStatsCache result = new ImageStatsCache();

			FileStream fs = null;
			try
			{
				if (System.IO.File.Exists(sourceFile))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(ImageStatsCache));

					fs = System.IO.File.Open(sourceFile, System.IO.FileMode.Open);

					result = serializer.Deserialize(fs) as ImageStatsCache;
				}
			}
			catch (Exception)
			{
				// If anything goes wrong, use an empty cache.
				result = new ImageStatsCache();
			}
			finally
			{
				if (fs != null) fs.Close();
			}

			return result;
		}

		public void Save(string targetFile)
		{
			if (_dirty == false) return;

			XmlSerializer serializer = new XmlSerializer(typeof(ImageStatsCache));

			FileStream fs = null;
			try
			{
				fs = System.IO.File.Create(targetFile);

				serializer.Serialize(fs, this);
			}
			catch (Exception)
			{
				// If serialization fails, the partly written file is removed and the exception is
				// swallowed, so the caller gets no error.
				if (System.IO.File.Exists(targetFile))
				{
					System.IO.File.Delete(targetFile);
				}
			}
			finally
			{
				if (fs != null) fs.Close();
			}
		}

		#endregion
	}
}
