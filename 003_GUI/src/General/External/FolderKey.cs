/*
 * Describes a folder by a path and an ordered list of string patterns, and derives a cached text
 * key and a hash name from them. The constructor fixes the order: it reads HashNameFolder, which
 * reads ToString and so Key. Key is cached at that moment while _hash is still null, and the hash
 * name is the MD5 of that key. Equality, GetHashCode and ToString all rest on these derived
 * values. A static helper reads a volume serial number through the Win32 GetVolumeInformation
 * call.
 */
namespace Dranefen.GUI
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Dranefen.General;

    public sealed class FolderKey
    {
        private string _hash;
        private string _name;
        private string _recommendedName;
        private string _recommendedPath;
        private string[] _recommendedPatterns;

        static FolderKey()
        {
        }

        public FolderKey(string path, string[] patterns)
        {
            this._recommendedPath = path;
            this._recommendedPatterns = patterns;
            // string.Format turns the still-null _hash into an empty string, so the cached Key
            // keeps an empty hash slot for the object's lifetime.
            this._hash = this.HashNameFolder;
        }

        internal string Hash
        {
            get
            {
                return this._hash;
            }
        }

        internal string HashNameFolder
        {
            get
            {
                if (string.IsNullOrEmpty(this._name))
                {
                    // Computed from the MD5 of the cached Key and then reused; it is rebuilt only
                    // while _name is null or empty.
                    this._name = string.Format(c.v("ewAwAH0ALgBjAGEAYwBoAGUA"), Cryptography.GetMD5HashFromString(this.ToString()));
                }
                return this._name;
            }
        }

        internal string Key
        {
            get
            {
                if (this._recommendedName == null)
                {
                    StringBuilder b = new StringBuilder();
                    // Patterns are joined with no separator, so {"*.a","*.b"} gives "*.a*.b"; a
                    // null array throws here, during construction.
                    for (int i = 0; i < this._recommendedPatterns.Length; i++)
                    {
                        b.Append(this._recommendedPatterns[i]);
                    }
                    // Format arguments are path, _hash and the joined patterns, in that order.
                    this._recommendedName = string.Format(c.v("ewAwAH0AewAxAH0AewAyAH0A"), this._recommendedPath, this._hash, b);
                }
                return this._recommendedName;
            }
        }

        public string Path
        {
            get
            {
                return this._recommendedPath;
            }
        }

        public string[] Patterns
        {
            get
            {
                return this._recommendedPatterns;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is FolderKey)
            {
                FolderKey key = obj as FolderKey;
                if (key.Path != this._recommendedPath)
                {
                    return false;
                }
                if (key.Hash != this._hash)
                {
                    return false;
                }
                if (key.Patterns.Length != this._recommendedPatterns.Length)
                {
                    return false;
                }
                // Patterns are compared by position, so the same patterns in another order make
                // the keys unequal.
                bool flag = true;
                for (int i = 0; i < key.Patterns.Length; i++)
                {
                    if (key.Patterns[i] != this._recommendedPatterns[i])
                    {
                        flag = false;
                        break;
                    }
                }
                return flag;
            }
            // Any other object falls back to object.Equals, which is reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Equal path and patterns give the same joined Key and so the same hash code, which
            // keeps it consistent with Equals.
            return this.ToString().GetHashCode();
        }

        public static string GetVolumeSerial(string strDriveLetter)
        {
            uint lpVolumeSerialNumber = 0;
            uint lpMaximumComponentLength = 0;
            StringBuilder lpVolumeNameBuffer = new StringBuilder(256);
            uint lpFileSystemFlags = 0;
            StringBuilder lpFileSystemNameBuffer = new StringBuilder(256);
            // Only a one-character input gets the suffix; longer paths pass through unchanged.
            if (strDriveLetter.Length == 1)
            {
                strDriveLetter = strDriveLetter + c.v("OgBcAA==");
            }
            // The return value is not read; the serial comes back only through the ref argument,
            // which starts at 0.
            GetVolumeInformation(strDriveLetter, lpVolumeNameBuffer, (uint) lpVolumeNameBuffer.Capacity, ref lpVolumeSerialNumber, ref lpMaximumComponentLength, ref lpFileSystemFlags, lpFileSystemNameBuffer, (uint) lpFileSystemNameBuffer.Capacity);
            // Written as the decimal form of the unsigned 32-bit serial.
            return Convert.ToString(lpVolumeSerialNumber);
        }

        public override string ToString()
        {
            return this.Key;
        }

        [DllImport("kernel32.dll", EntryPoint="GetVolumeInformation")]
        private static extern long GetVolumeInformation(string PathName, StringBuilder VolumeNameBuffer, uint VolumeNameSize, ref uint VolumeSerialNumber, ref uint MaximumComponentLength, ref uint FileSystemFlags, StringBuilder FileSystemNameBuffer, uint FileSystemNameSize);
    }
}
