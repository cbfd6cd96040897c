using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Dranefen.General {
    /// <summary>
    /// Hashing and secure string helpers.
    /// </summary>
    public static class Cryptography {
        public static SecureString StringToSecureString(string value) {
            SecureString secure = new SecureString();
            foreach (char c in value) {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        public static string SecureStringToString(SecureString value) {
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try {
                return Marshal.PtrToStringUni(ptr);
            } finally {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// Gets the MD5 hash, as lower case hex digits, of the ASCII bytes of a string.
        /// </summary>
        public static string GetMD5HashFromASCIIString(string value) {
            return GetMD5Hash(Encoding.ASCII.GetBytes(value));
        }

        /// <summary>
        /// Gets the MD5 hash, as lower case hex digits, of the UTF-8 bytes of a string.
        /// </summary>
        public static string GetMD5HashFromString(string value) {
            return GetMD5Hash(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// Gets the MD5 hash, as lower case hex digits, of the bytes.
        /// </summary>
        public static string GetMD5Hash(byte[] data) {
            using (MD5 md5 = MD5.Create()) {
                byte[] hash = md5.ComputeHash(data);
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash) {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
