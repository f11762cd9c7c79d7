/*
 * Encrypts to Base64 text with AES from one of two key sources. A fixed built-in key and IV serve
 * config values; a key supplied by the caller serves link parameters. Both paths use Encrypt,
 * which keeps Aes.Create defaults: CBC mode with PKCS7 padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 설정값(Ykiho) 암복호화, 연계 파라미터 AES128 암호화. 결과는 Base64
    /// </summary>
    public static class EncryptionUtil
    {
        /// <summary>
        /// Each string is 16 UTF-8 bytes, matching AES-128 key and IV sizes. EncryptStringToBytes
        /// and DecryptStringFromBytes must share this pair for values to round-trip.
        /// </summary>
        private static readonly byte[] _key = Encoding.UTF8.GetBytes("ElmetroDiAgentK1");
        private static readonly byte[] _iv = Encoding.UTF8.GetBytes("ElmetroDiAgentV1");

        public static string EncryptStringToBytes(string plainText)
        {
            return Encrypt(plainText, _key, _iv);
        }

        public static string DecryptStringFromBytes(string cipherText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(_key, _iv))
            {
                byte[] data = Convert.FromBase64String(cipherText);
                // Input must be Base64 produced by EncryptStringToBytes. Other text throws
                // FormatException or CryptographicException.
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// AES-128 (키: key 의 UTF-8 바이트를 16바이트로 채움, IV = 키)
        /// </summary>
        public static string encryptAES128(string plainText, string key)
        {
            // Key bytes beyond 16 are dropped, and short keys are padded with zero bytes. For
            // example, a 10-byte key leaves bytes 10 to 15 at zero.
            byte[] keyBytes = new byte[16];
            byte[] src = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(src, keyBytes, Math.Min(src.Length, 16));
            return Encrypt(plainText, keyBytes, keyBytes);
        }

        private static string Encrypt(string plainText, byte[] key, byte[] iv)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key, iv))
            {
                // A null plainText throws in GetBytes.
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
