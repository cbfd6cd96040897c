using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Dranefen.General
{
    /// <summary>
    /// Writes objects as Base64 text and reads them back: bytes as they are, pictures as PNG, other objects serialized.
    /// </summary>
    public static class Base64Encoding
    {
        /// <summary>Writes the value as Base64 text.</summary>
        public static string ToBase64<T>(T value)
        {
            object boxed = value;
            if (boxed is byte[])
                return Convert.ToBase64String((byte[])boxed);

            using (MemoryStream stream = new MemoryStream())
            {
                if (boxed is Image)
                    ((Image)boxed).Save(stream, ImageFormat.Png);
                else
                    new BinaryFormatter().Serialize(stream, boxed);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>Reads a value written by <see cref="ToBase64{T}"/>.</summary>
        public static T FromBase64<T>(string text)
        {
            byte[] bytes = Convert.FromBase64String(text);
            if (typeof(T) == typeof(byte[]))
                return (T)(object)bytes;

            MemoryStream stream = new MemoryStream(bytes);
            if (typeof(Image).IsAssignableFrom(typeof(T)))
                return (T)(object)new Bitmap(stream);
            using (stream)
                return (T)new BinaryFormatter().Deserialize(stream);
        }
    }
}
