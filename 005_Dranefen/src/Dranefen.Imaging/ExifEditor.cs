using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Dranefen.Imaging
{
    /// <summary>
    /// Reads and edits the EXIF tags of a picture. The tags are kept by the editor, so that they are written with the
    /// picture (see <see cref="ImageEditor.SaveImage(string, ImageCodecInfo, bool, EncoderParameters)"/>) even where
    /// the graphics library does not keep them itself.
    /// </summary>
    public class ExifEditor : ImageEditor
    {
        private static readonly ExifTag[] m_AvailableTags =
        {
            new ExifTag(EXIFIDCodes.ImageDescription, "Image description", "The title of the picture.", ExifEditModes.Ascii, 2, ""),
            new ExifTag(EXIFIDCodes.Make, "Camera maker", "The maker of the camera.", ExifEditModes.Ascii, 2, ""),
            new ExifTag(EXIFIDCodes.Model, "Camera model", "The model of the camera.", ExifEditModes.Ascii, 2, ""),
            new ExifTag(EXIFIDCodes.XResolution, "Horizontal resolution", "Pixels per resolution unit across.", ExifEditModes.ReadOnlyRational, 5, " dpi"),
            new ExifTag(EXIFIDCodes.YResolution, "Vertical resolution", "Pixels per resolution unit down.", ExifEditModes.ReadOnlyRational, 5, " dpi"),
            new ExifTag(EXIFIDCodes.ResolutionUnit, "Resolution unit", "The unit of the resolutions (2 inch, 3 centimetre).", ExifEditModes.RestrictedList, 3, ""),
            new ExifTag(EXIFIDCodes.Software, "Software", "The program that wrote the picture.", ExifEditModes.Ascii, 2, ""),
            new ExifTag(EXIFIDCodes.DateTime, "Date modified", "When the picture was last changed.", ExifEditModes.RationalTime, 2, ""),
            new ExifTag(EXIFIDCodes.Artist, "Artist", "Who took the picture.", ExifEditModes.Ascii, 2, ""),
            new ExifTag(EXIFIDCodes.ThumbnailDateTime, "Thumbnail date", "When the embedded thumbnail was made.", ExifEditModes.RationalTime, 2, ""),
            new ExifTag(EXIFIDCodes.Copyright, "Copyright", "The copyright notice.", ExifEditModes.Ascii, 2, ""),
            new ExifTag(EXIFIDCodes.ExposureTime, "Exposure time", "How long the shutter was open.", ExifEditModes.ReadOnlyRational, 5, " s"),
            new ExifTag(EXIFIDCodes.ExposureProg, "Exposure program", "The exposure program of the camera.", ExifEditModes.RestrictedList, 3, ""),
            new ExifTag(EXIFIDCodes.ISOSpeed, "ISO speed", "The ISO speed rating.", ExifEditModes.Standard, 3, ""),
            new ExifTag(EXIFIDCodes.DateTimeOriginal, "Date taken", "When the picture was taken.", ExifEditModes.RationalTime, 2, ""),
            new ExifTag(EXIFIDCodes.DateTimeDigitized, "Date digitized", "When the picture was stored digitally.", ExifEditModes.RationalTime, 2, ""),
            new ExifTag(EXIFIDCodes.ShutterSpeedValue, "Shutter speed", "The shutter speed, in APEX units.", ExifEditModes.ReadOnlyRational, 10, ""),
            new ExifTag(EXIFIDCodes.ApertureValue, "Aperture", "The lens aperture, in APEX units.", ExifEditModes.ReadOnlyRational, 5, ""),
            new ExifTag(EXIFIDCodes.BrightnessValue, "Brightness", "The brightness, in APEX units.", ExifEditModes.ReadOnlyRational, 10, ""),
            new ExifTag(EXIFIDCodes.SubjectDist, "Subject distance", "The distance to the subject.", ExifEditModes.ReadOnlyRational, 5, " m"),
            new ExifTag(EXIFIDCodes.LightSource, "Light source", "The kind of light.", ExifEditModes.RestrictedList, 3, ""),
            new ExifTag(EXIFIDCodes.Flash, "Flash", "Whether and how the flash fired.", ExifEditModes.RestrictedList, 3, ""),
            new ExifTag(EXIFIDCodes.PixelXDimension, "Width", "The width of the picture.", ExifEditModes.Row, 4, " pixels"),
            new ExifTag(EXIFIDCodes.PixelYDimension, "Height", "The height of the picture.", ExifEditModes.Row, 4, " pixels")
        };

        private List<PropertyItem> m_Properties = new List<PropertyItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExifEditor"/> class with the tags of a bitmap.
        /// </summary>
        public ExifEditor(Bitmap bitmap)
            : base(bitmap)
        {
            try
            {
                m_Properties.AddRange(bitmap.PropertyItems);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExifEditor"/> class with the picture and the tags of a file;
        /// the file is read whole and not kept open.
        /// </summary>
        /// <param name="path">The picture's file.</param>
        /// <param name="useEmbeddedColorManagement">Whether the colour profile of the file is applied.</param>
        public ExifEditor(string path, bool useEmbeddedColorManagement)
            : base(null)
        {
            byte[] data = File.ReadAllBytes(path);
            Bitmap = (Bitmap)Image.FromStream(new MemoryStream(data), useEmbeddedColorManagement, true);
            m_Properties.AddRange(Bitmap.PropertyItems);
            if (m_Properties.Count == 0) m_Properties.AddRange(ReadJpegExif(data));
        }

        /// <summary>Gets the tags the application knows.</summary>
        public static ExifTag[] AvailableTags { get { return m_AvailableTags; } }

        protected override PropertyItem[] GetSavedProperties()
        {
            return m_Properties.ToArray();
        }

        #region Tags of the picture

        /// <summary>Returns every tag of the picture.</summary>
        public PropertyItem[] GetAllProperties()
        {
            return m_Properties.ToArray();
        }

        /// <summary>Returns the tag with the given identifier, or <see langword="null"/>.</summary>
        public PropertyItem GetPropertyByID(int id)
        {
            return m_Properties.Find(delegate(PropertyItem item) { return item.Id == id; });
        }

        /// <summary>Sets a tag, adding it when the picture has none with that identifier.</summary>
        public void SetProperty(short type, int id, byte[] value)
        {
            PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
            item.Id = id;
            item.Type = type;
            item.Value = value;
            item.Len = value.Length;
            int index = m_Properties.FindIndex(delegate(PropertyItem p) { return p.Id == id; });
            if (index < 0) m_Properties.Add(item); else m_Properties[index] = item;
            try
            {
                Bitmap.SetPropertyItem(item);
            }
            catch (Exception)
            {
                // kept by the editor and written when saved
            }
        }

        /// <summary>Sets a text tag.</summary>
        public void SetProperty(int id, string value, short encodeAs)
        {
            SetProperty(encodeAs, id, Encoding.ASCII.GetBytes(value + "\0"));
        }

        /// <summary>Sets a date tag, in the EXIF form "yyyy:MM:dd HH:mm:ss".</summary>
        public void SetProperty(int id, DateTime value, short encodeAs)
        {
            SetProperty(id, value.ToString("yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture), encodeAs);
        }

        /// <summary>Sets a tag of one number, stored as the given EXIF type.</summary>
        private void SetNumber(int id, EXIFPropertyTypes type, byte[] value)
        {
            SetProperty((short)type, id, value);
        }

        /// <summary>Sets a SHORT tag.</summary>
        public void SetProperty(int id, ushort value) { SetNumber(id, EXIFPropertyTypes.UShort, BitConverter.GetBytes(value)); }

        /// <summary>Sets a LONG tag.</summary>
        public void SetProperty(int id, uint value) { SetNumber(id, EXIFPropertyTypes.ULong, BitConverter.GetBytes(value)); }

        /// <summary>Sets a SSHORT tag.</summary>
        public void SetProperty(int id, short value) { SetNumber(id, EXIFPropertyTypes.Short, BitConverter.GetBytes(value)); }

        /// <summary>Sets a SLONG tag.</summary>
        public void SetProperty(int id, int value) { SetNumber(id, EXIFPropertyTypes.SLong, BitConverter.GetBytes(value)); }

        /// <summary>Sets a BYTE tag.</summary>
        public void SetProperty(int id, byte value) { SetNumber(id, EXIFPropertyTypes.Byte, new byte[] { value }); }

        /// <summary>Sets a SBYTE tag.</summary>
        public void SetProperty(int id, sbyte value) { SetNumber(id, EXIFPropertyTypes.SByte, new byte[] { (byte)value }); }

        /// <summary>Sets a FLOAT tag.</summary>
        public void SetProperty(int id, float value) { SetNumber(id, EXIFPropertyTypes.Float, BitConverter.GetBytes(value)); }

        /// <summary>Sets a DOUBLE tag.</summary>
        public void SetProperty(int id, double value) { SetNumber(id, EXIFPropertyTypes.Double, BitConverter.GetBytes(value)); }

        /// <summary>Sets a RATIONAL tag, or a SRATIONAL one when <paramref name="signed"/>.</summary>
        public void SetProperty(int id, long numerator, long denominator, bool signed)
        {
            byte[] value = new byte[8];
            BitConverter.GetBytes((int)numerator).CopyTo(value, 0);
            BitConverter.GetBytes((int)denominator).CopyTo(value, 4);
            SetNumber(id, signed ? EXIFPropertyTypes.SRational : EXIFPropertyTypes.Rational, value);
        }

        /// <summary>Adds a known tag with an empty value.</summary>
        public void SetProperty(ExifTag tag)
        {
            SetProperty(tag.EncodeAs, tag.ID, tag.EncodeAs == 2 ? new byte[] { 0 } : new byte[TypeSize(tag.EncodeAs)]);
        }

        /// <summary>Removes the tag with the given identifier.</summary>
        public void RemoveProperty(int id)
        {
            m_Properties.RemoveAll(delegate(PropertyItem p) { return p.Id == id; });
            try
            {
                Bitmap.RemovePropertyItem(id);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Returns the value of a tag as text, or an empty string when the picture has no such tag.</summary>
        public string GetPropertyString(EXIFIDCodes id)
        {
            return GetPropertyString(id, false);
        }

        /// <summary>Returns the value of a tag as text; with <paramref name="raw"/> rationals are not divided out.</summary>
        public string GetPropertyString(EXIFIDCodes id, bool raw)
        {
            PropertyItem item = GetPropertyByID((int)id);
            if (item == null || item.Value == null) return string.Empty;
            switch (item.Type)
            {
                case 2:
                    return Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
                case 3:
                    return BitConverter.ToUInt16(item.Value, 0).ToString(CultureInfo.InvariantCulture);
                case 4:
                    return BitConverter.ToUInt32(item.Value, 0).ToString(CultureInfo.InvariantCulture);
                case 9:
                    return BitConverter.ToInt32(item.Value, 0).ToString(CultureInfo.InvariantCulture);
                case 5:
                case 10:
                    RationalNumber rational = GetRationalValue(item);
                    if (raw || rational.Denominator == 0) return rational.ToString();
                    return ((double)rational.Numerator / rational.Denominator).ToString("0.####", CultureInfo.InvariantCulture);
                default:
                    return BitConverter.ToString(item.Value);
            }
        }

        /// <summary>Returns the value of a tag as text, or <paramref name="defaultValue"/> when the picture has no such tag.</summary>
        public string GetPropertyString(EXIFIDCodes id, string defaultValue)
        {
            return GetPropertyByID((int)id) == null ? defaultValue : GetPropertyString(id, false);
        }

        /// <summary>Returns the value of a tag as stored, rationals not divided out.</summary>
        public string GetRawPropertyString(EXIFIDCodes id)
        {
            return GetPropertyString(id, true);
        }

        /// <summary>Returns the units of a tag, or an empty string.</summary>
        public string GetTagUnits(EXIFIDCodes id)
        {
            ExifTag tag = GetTagDetailsByID(id);
            return tag == null ? string.Empty : tag.Units;
        }

        /// <summary>Returns the first rational value of a tag.</summary>
        public RationalNumber GetRationalValue(PropertyItem item)
        {
            if (item.Type == 10)
                return new RationalNumber(BitConverter.ToInt32(item.Value, 0), BitConverter.ToInt32(item.Value, 4));
            return new RationalNumber(BitConverter.ToUInt32(item.Value, 0), BitConverter.ToUInt32(item.Value, 4));
        }

        /// <summary>Returns what the application knows of a tag, or <see langword="null"/>.</summary>
        public ExifTag GetTagDetailsByID(EXIFIDCodes id)
        {
            return Array.Find(m_AvailableTags, delegate(ExifTag tag) { return tag.ID == (int)id; });
        }

        #endregion

        #region Static helpers

        /// <summary>Returns the title of a tag.</summary>
        public static string GetTagTitle(EXIFIDCodes id)
        {
            ExifTag tag = Array.Find(m_AvailableTags, delegate(ExifTag t) { return t.ID == (int)id; });
            return tag == null ? id.ToString() : tag.Title;
        }

        /// <summary>Returns what a tag holds.</summary>
        public static string GetTagDescription(EXIFIDCodes id)
        {
            ExifTag tag = Array.Find(m_AvailableTags, delegate(ExifTag t) { return t.ID == (int)id; });
            return tag == null ? string.Empty : tag.Description;
        }

        /// <summary>
        /// Returns the named value of a list tag (or of one section of it) for a raw value, or the raw value when the
        /// application has no name for it.
        /// </summary>
        public static string GetSingleTagValue(EXIFIDCodes id, string sectionName, string rawValue)
        {
            ExifTag tag = Array.Find(m_AvailableTags, delegate(ExifTag t) { return t.ID == (int)id; });
            if (tag == null || tag.Sections == null) return rawValue;
            foreach (ExifTagSection section in tag.Sections)
            {
                if (sectionName != null && section.Name != sectionName) continue;
                long raw = long.Parse(rawValue, CultureInfo.InvariantCulture);
                if (sectionName != null) raw = (raw & section.Mask) >> section.MaskStart;
                if (section.Values != null)
                    foreach (ExifTagValue value in section.Values)
                        if (value.Raw == raw.ToString(CultureInfo.InvariantCulture)) return value.Value;
                return raw.ToString(CultureInfo.InvariantCulture);
            }
            return rawValue;
        }

        /// <summary>Returns a bitmap of one pixel that carries the EXIF tags of a picture.</summary>
        public static Bitmap CreateExifContainer(Bitmap source)
        {
            Bitmap container = new Bitmap(1, 1);
            MergeExifWithImage(container, source);
            return container;
        }

        /// <summary>Reads an EXIF date ("yyyy:MM:dd HH:mm:ss").</summary>
        public static DateTime ConvertToDateTime(string value)
        {
            return DateTime.ParseExact(value.Trim('\0', ' '), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>Gives the target bitmap the EXIF tags of the source bitmap.</summary>
        public static void MergeExifWithImage(Bitmap target, Bitmap source)
        {
            foreach (PropertyItem item in source.PropertyItems)
            {
                try
                {
                    target.SetPropertyItem(item);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region EXIF in JPEG files

        private static int TypeSize(short type)
        {
            switch (type)
            {
                case 3: case 8: return 2;
                case 4: case 9: case 11: return 4;
                case 5: case 10: case 12: return 8;
                default: return 1;
            }
        }

        private static bool InExifIfd(int id)
        {
            return id == 0x829A || id == 0x829D || id == 0x8822 || id == 0x8827 || (id >= 0x9000 && id <= 0xAFFF);
        }

        /// <summary>
        /// Returns the JPEG data with an APP1 segment that holds the tags (little-endian TIFF; IFD0 and the Exif IFD).
        /// An APP1 segment already there is replaced.
        /// </summary>
        internal static byte[] WriteJpegExif(byte[] jpeg, PropertyItem[] properties)
        {
            List<PropertyItem> main = new List<PropertyItem>(), exif = new List<PropertyItem>();
            foreach (PropertyItem item in properties)
                if (item.Id != 0x8769 && item.Id != 0x8825 && item.Value != null) (InExifIfd(item.Id) ? exif : main).Add(item);
            main.Sort(delegate(PropertyItem a, PropertyItem b) { return a.Id.CompareTo(b.Id); });
            exif.Sort(delegate(PropertyItem a, PropertyItem b) { return a.Id.CompareTo(b.Id); });

            MemoryStream tiff = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(tiff);
            writer.Write(new byte[] { (byte)'I', (byte)'I', 0x2A, 0 });
            writer.Write(8);
            int ifd0Size = 2 + (main.Count + (exif.Count > 0 ? 1 : 0)) * 12 + 4;
            int exifOffset = 8 + ifd0Size + DataSize(main);
            WriteIfd(writer, main, 8, exif.Count > 0 ? exifOffset : -1);
            if (exif.Count > 0) WriteIfd(writer, exif, exifOffset, -1);

            byte[] body = tiff.ToArray();
            MemoryStream result = new MemoryStream();
            result.Write(jpeg, 0, 2);
            int length = body.Length + 8;
            result.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 }, 0, 10);
            result.Write(body, 0, body.Length);
            int position = 2;
            // leave out the APP0/APP1 segments of the encoder
            while (position + 4 <= jpeg.Length && jpeg[position] == 0xFF && (jpeg[position + 1] == 0xE0 || jpeg[position + 1] == 0xE1))
                position += 2 + (jpeg[position + 2] << 8 | jpeg[position + 3]);
            result.Write(jpeg, position, jpeg.Length - position);
            return result.ToArray();
        }

        private static int DataSize(List<PropertyItem> items)
        {
            int size = 0;
            foreach (PropertyItem item in items)
                if (item.Value.Length > 4) size += item.Value.Length + (item.Value.Length & 1);
            return size;
        }

        private static void WriteIfd(BinaryWriter writer, List<PropertyItem> items, int offset, int exifOffset)
        {
            int count = items.Count + (exifOffset >= 0 ? 1 : 0);
            int dataOffset = offset + 2 + count * 12 + 4;
            writer.Write((ushort)count);
            List<PropertyItem> entries = new List<PropertyItem>(items);
            if (exifOffset >= 0)
            {
                PropertyItem pointer = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
                pointer.Id = 0x8769;
                pointer.Type = 4;
                pointer.Value = BitConverter.GetBytes(exifOffset);
                entries.Add(pointer);
                entries.Sort(delegate(PropertyItem a, PropertyItem b) { return a.Id.CompareTo(b.Id); });
            }
            List<byte[]> data = new List<byte[]>();
            foreach (PropertyItem item in entries)
            {
                writer.Write((ushort)item.Id);
                writer.Write((ushort)item.Type);
                writer.Write(item.Value.Length / TypeSize(item.Type));
                if (item.Value.Length <= 4)
                {
                    writer.Write(item.Value);
                    writer.Write(new byte[4 - item.Value.Length]);
                }
                else
                {
                    writer.Write(dataOffset);
                    dataOffset += item.Value.Length + (item.Value.Length & 1);
                    data.Add(item.Value);
                }
            }
            writer.Write(0);
            foreach (byte[] value in data)
            {
                writer.Write(value);
                if ((value.Length & 1) == 1) writer.Write((byte)0);
            }
        }

        /// <summary>
        /// Returns the tags of the APP1 EXIF segment of JPEG data (IFD0, the Exif IFD and the GPS IFD), or none.
        /// </summary>
        internal static PropertyItem[] ReadJpegExif(byte[] jpeg)
        {
            List<PropertyItem> items = new List<PropertyItem>();
            int position = 2;
            while (jpeg.Length > 4 && jpeg[0] == 0xFF && jpeg[1] == 0xD8 && position + 4 <= jpeg.Length && jpeg[position] == 0xFF)
            {
                int marker = jpeg[position + 1], length = jpeg[position + 2] << 8 | jpeg[position + 3];
                if (marker == 0xDA) break;
                if (marker == 0xE1 && length > 14 && Encoding.ASCII.GetString(jpeg, position + 4, 4) == "Exif")
                {
                    int tiff = position + 10;
                    bool little = jpeg[tiff] == (byte)'I';
                    ReadIfd(jpeg, tiff, (int)ReadNumber(jpeg, tiff + 4, 4, little), little, items);
                    break;
                }
                position += 2 + length;
            }
            return items.ToArray();
        }

        private static long ReadNumber(byte[] data, int offset, int size, bool little)
        {
            long value = 0;
            for (int i = 0; i < size; i++)
                value |= (long)data[offset + (little ? i : size - 1 - i)] << (8 * i);
            return value;
        }

        private static void ReadIfd(byte[] data, int tiff, int offset, bool little, List<PropertyItem> items)
        {
            int count = (int)ReadNumber(data, tiff + offset, 2, little);
            for (int i = 0; i < count; i++)
            {
                int entry = tiff + offset + 2 + i * 12;
                int id = (int)ReadNumber(data, entry, 2, little);
                short type = (short)ReadNumber(data, entry + 2, 2, little);
                int length = (int)ReadNumber(data, entry + 4, 4, little) * TypeSize(type);
                int valueOffset = length <= 4 ? entry + 8 : tiff + (int)ReadNumber(data, entry + 8, 4, little);
                if (id == 0x8769 || id == 0x8825)
                {
                    ReadIfd(data, tiff, (int)ReadNumber(data, entry + 8, 4, little), little, items);
                    continue;
                }
                byte[] value = new byte[length];
                // values are kept little-endian, as the graphics library gives them
                int unit = type == 5 || type == 10 ? 4 : TypeSize(type);
                for (int j = 0; j < length; j += unit)
                    for (int k = 0; k < unit; k++)
                        value[j + k] = data[valueOffset + j + (little ? k : unit - 1 - k)];
                PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
                item.Id = id;
                item.Type = type;
                item.Len = length;
                item.Value = value;
                items.Add(item);
            }
        }

        #endregion
    }
}
