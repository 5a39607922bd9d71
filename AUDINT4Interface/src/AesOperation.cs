/*
 * Encrypts and decrypts strings with AES, using the UTF-8 bytes of a key string as the AES key.
 * EncryptString writes the text through a CryptoStream into memory and returns Base64, and
 * DecryptString reverses both steps. Both methods build the key and IV the same way, so a string
 * decrypts only with the same key string that encrypted it.
 */
using System;
using System.Linq;
using System.Text;

using System.IO;
using System.Security.Cryptography;

namespace AUDINT4Interface
{
    public class AesOperation
    {
        // Encrypt a plain string and return a base 64 string
        public static string EncryptString(string key, string plainText)
        {
            // Built the same way in DecryptString; encryption and decryption must use an identical
            // IV for the round trip to succeed.
            byte[] iv = new byte[16];
            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                // AES accepts only 16, 24 or 32 byte keys, so the key string must encode to one of
                // those UTF-8 lengths or setting Key throws.
                aesAlg.Key = Encoding.UTF8.GetBytes(key);
                aesAlg.IV = iv;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(cryptoStream))
                        {
                            writer.Write(plainText);
                        }
                        // Read only after the writer's using block has disposed it, which closes
                        // the CryptoStream and flushes the final padded block into the
                        // MemoryStream.
                        encrypted = memoryStream.ToArray();
                    }
                }
            }
            return Convert.ToBase64String(encrypted);
        }

        // Decrpyt a string into its plain form
        public static string DecryptString(string key, string cipherText)
        {
            byte[] iv = new byte[16];
            // Throws FormatException when cipherText is not valid Base64.
            byte[] encrypted = Convert.FromBase64String(cipherText);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Encoding.UTF8.GetBytes(key);
                aesAlg.IV = iv;
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream memoryStream = new MemoryStream(encrypted))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(cryptoStream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
