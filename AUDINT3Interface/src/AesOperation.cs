/*
 * Encrypts a string to Base64 text with AES and decrypts such text back. The key is the UTF-8
 * bytes of the key string, and both methods use a new 16-byte IV array that neither fills, so text
 * from EncryptString only decrypts with the same key string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AUDINT3Interface
{
    public class AesOperation
    {
        public static string EncryptString(string key, string plainText)
        {
            byte[] IV = new byte[16];
            byte[] array;

            using (Aes aes = Aes.Create())
            {
                // AES accepts only 16, 24 or 32 byte keys, so the key string's UTF-8 length must
                // be one of these or this assignment throws; a 16-character ASCII key gives
                // AES-128.
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = IV;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter((Stream)cryptoStream))
                            streamWriter.Write(plainText);
                        // Read only after the writer is disposed, which closes the CryptoStream
                        // and writes the final padded block; MemoryStream.ToArray still works once
                        // the stream is closed.
                        array = memoryStream.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(array);
        }

        public static string DecryptString(string key, string cipherText)
        {
            byte[] IV = new byte[16];
            // Throws FormatException if the text is not valid Base64; a wrong key or damaged data
            // usually fails when the final padded block is read.
            byte[] buffer = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = IV;
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader((Stream)cryptoStream))
                            return streamReader.ReadToEnd();
                    }
                }
            }
        }
    }
}
