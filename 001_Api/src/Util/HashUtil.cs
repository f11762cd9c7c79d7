using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Elmetro.Di.Api.Util
{
    [Guid("631F3626-B4DC-468B-9419-D5D8CC4A872D")]
    public static class HashUtil
    {
        /// <summary>
        /// SHA256 Text to Hash
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ToSha256(string source)
        {
            SHA256 sHA256 = SHA256.Create();
            // The text is hashed as UTF-8, so non-ASCII input must match that encoding to
            // reproduce the hash.
            byte[] rawSource = Encoding.UTF8.GetBytes(source);
            // A SHA-256 digest is 32 bytes, so the result is always 64 upper-case hex characters.
            string hashSource = ConvertByteArrayToString(sHA256.ComputeHash(rawSource));
            return hashSource;
        }

        /// <summary>
        /// SHA256  byte array to Hash
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ToSha256(byte[] source)
        {
            SHA256 sHA256 = SHA256.Create();
            string hashSource = ConvertByteArrayToString(sHA256.ComputeHash(source));
            return hashSource;
        }

        /// <summary>
        /// SHA1 Text to Hash
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ToSha1(string source)
        {
            SHA1Managed sha1 = new SHA1Managed();
            var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(source));
            // A SHA-1 digest is 20 bytes, giving 40 lower-case hex characters.
            return string.Join("", hash.Select(b => b.ToString("x2")).ToArray());
        }

        /// <summary>
        /// SHA1 byte array to Hash
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ToSha1(byte[] source)
        {
            SHA1Managed sha1 = new SHA1Managed();
            var hash = sha1.ComputeHash(source);
            return string.Join("", hash.Select(b => b.ToString("x2")).ToArray());
        }
        /// <summary>
        /// Convert Hash bytes Array to String
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ConvertByteArrayToString(byte[] array)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                // Hex digits are upper case here, while the ToSha1 overloads emit lower case, so
                // compare results from different methods case-insensitively. Each byte gives two
                // digits: 0x0A becomes "0A".
                sb.Append(String.Format("{0:X2}", array[i]));
            }
            return sb.ToString();
        }
    }
}
