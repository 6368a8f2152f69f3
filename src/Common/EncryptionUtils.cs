/*
 * Encrypts and decrypts strings with AES under one key shared by all callers. The encrypted text
 * is Base64 that carries its own random IV. EncryptString writes the IV in front of the cipher
 * text, and DecryptString splits it off again by the algorithm's block size, so the two methods
 * must keep the same layout.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelviRio.Common
{
    /// <summary>
    /// AES-256 with a fixed key; the text form is Base64 of IV followed by the cipher text.
    /// Null or empty input is returned unchanged.
    /// </summary>
    public static class EncryptionUtils
    {
        /// <summary>
        /// Changing this key makes every text encrypted earlier impossible to decrypt.
        /// </summary>
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Zq7#SelviRio!k3yM4p@Cr3d5&2x9LwT");

        public static string EncryptString(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return plainText;

            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                // A fresh IV on every call means the same input encrypts to different text each
                // time.
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    // Disposing the CryptoStream writes the final padded block into output. Only
                    // then is ToArray complete, and it still works on the closed MemoryStream.
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Declared as an extension, so it can be called as text.DecryptString().
        /// </summary>
        public static string DecryptString(this string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;

            // Text that is not Base64 throws FormatException, and data shorter than one IV fails
            // at Array.Copy. A wrong key or damaged data throws CryptographicException while
            // reading.
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                // The AES block size is 128 bits, so the first 16 bytes are the IV that
                // EncryptString wrote.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.Key = Key;
                aes.IV = iv;
                using (var input = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(crypto, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
