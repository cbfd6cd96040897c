using System.Security.Cryptography;
using System.Text;

namespace Dranefen.General {
    /// <summary>
    /// Generates random values.
    /// </summary>
    public static class ValueGenerator {
        private const string Characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Generates a random string of letters and digits.
        /// </summary>
        public static string GenerateRandomString(int length) {
            byte[] data = new byte[length];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider()) {
                rng.GetBytes(data);
            }
            StringBuilder sb = new StringBuilder(length);
            foreach (byte b in data) {
                sb.Append(Characters[b % Characters.Length]);
            }
            return sb.ToString();
        }
    }
}
