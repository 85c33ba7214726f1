using Business.Services.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Business.Services
{
    /// <summary>
    /// AES with the key held below. Output is Base64 of the IV followed by the ciphertext, which is
    /// the layout Decrypt expects.
    /// </summary>
    public class EncryptionService : IEncryptionService
    {
        public string Encrypt(string text)
        {
            // 32 ASCII characters give 32 UTF-8 bytes, an AES-256 key. The same string must be
            // kept in Decrypt.
            var key = "REPLACE_WITH_32_CHARACTER_KEY___";
            var keyBytes = Encoding.UTF8.GetBytes(key);
            
            using (var aesAlg = Aes.Create())
            {
                // Aes.Create makes a fresh random IV, so the same text encrypts differently on
                // each call.
                using (var encryptor = aesAlg.CreateEncryptor(keyBytes, aesAlg.IV))
                {
                    using (var msEncrypt = new MemoryStream()) //Stream for encryption
                    {
                        // The writer must be disposed before the stream is read, so the final
                        // padded block gets flushed into msEncrypt.
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        using (var swEncrypt = new StreamWriter(csEncrypt)) //Stream for encoding
                        {
                            swEncrypt.Write(text); //Writes clear text to StreamWriter
                        }

                        var iv = aesAlg.IV; //Saved initialization vector
                        var encrypted = msEncrypt.ToArray(); //Encrypted data from memory stream

                        var combined = new byte[iv.Length + encrypted.Length];
                        Buffer.BlockCopy(iv, 0, combined, 0, iv.Length); //Copies the first bytes to place 0 in combined array
                        Buffer.BlockCopy(encrypted, 0, combined, iv.Length, encrypted.Length); //Copies the rest of bytes in combined after the IV

                        return Convert.ToBase64String(combined); //Base64 string
                    }
                }
            }
        }

        public string Decrypt(string cipherText)
        {
            var key = "REPLACE_WITH_32_CHARACTER_KEY___";
            var cipherBytes = Convert.FromBase64String(cipherText);
            // 16 bytes is the AES block and IV size, matching the prefix Encrypt writes.
            var iv = new byte[16]; //Initialization vector
            // Input shorter than 16 bytes gives a negative length here and throws.
            var encrypted = new byte[cipherBytes.Length - iv.Length]; //Encrypted data

            Buffer.BlockCopy(cipherBytes, 0, iv, 0, iv.Length); //Copies the first bytes in iv array
            Buffer.BlockCopy(cipherBytes, iv.Length, encrypted, 0, encrypted.Length); //Copies the rest of bytes in encrypted array

            var keyBytes = Encoding.UTF8.GetBytes(key);

            using (var aesAlg = Aes.Create())
            {
                using (var decryptor = aesAlg.CreateDecryptor(keyBytes, iv))
                {
                    string text;
                    using (var msDecrypt = new MemoryStream(encrypted)) //Stream for decryption
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (var srDecrypt = new StreamReader(csDecrypt)) //Stream for decoding
                    {
                        // A wrong key or a damaged payload usually throws a padding error while
                        // reading.
                        text = srDecrypt.ReadToEnd(); //Reads clear text from StreamReader
                    }

                    return text;
                }
            }
        }
    }
}
