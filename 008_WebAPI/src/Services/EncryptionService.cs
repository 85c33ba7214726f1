/*
 * Encrypts strings with AES into Base64 text and reverses that format. Encrypt takes a fresh
 * random IV from Aes.Create, writes the text through a CryptoStream and puts the 16-byte IV in
 * front of the ciphertext. Decrypt splits the first 16 bytes back off as the IV. Both methods
 * build the key from the same string literal, so they only interoperate while the two literals
 * match.
 */
using System.Security.Cryptography;
using System.IO;
using System;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class EncryptionService : IEncryptionService
    {
        public string Encrypt(string text)
        {
            string key = "REPLACE_WITH_32_CHARACTER_KEY___";
            // These bytes become the key argument of CreateEncryptor, while aesAlg.IV supplies the
            // random IV. AES accepts only 16, 24 or 32-byte keys, so the UTF-8 length of the
            // string must be one of those.
            byte[] iv = System.Text.Encoding.UTF8.GetBytes(key);

            using (var aesAlg = Aes.Create())
            {
                using (var encryptor = aesAlg.CreateEncryptor(iv, aesAlg.IV))
                {
                    using (var msEncrypt = new MemoryStream())
                    {
                        // The writer and crypto stream must be disposed before msEncrypt.ToArray
                        // runs, so that the final padded block is flushed into the memory stream.
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(text);
                        }

                        var ivBytes = aesAlg.IV;
                        var encryptedContent = msEncrypt.ToArray();

                        // The result is the IV followed by the ciphertext. Example: a
                        // five-character ASCII text pads to one 16-byte block under the default
                        // PKCS7 padding, giving 32 bytes and 44 Base64 characters.
                        var result = new byte[ivBytes.Length + encryptedContent.Length];

                        Buffer.BlockCopy(ivBytes, 0, result, 0, ivBytes.Length);
                        Buffer.BlockCopy(encryptedContent, 0, result, ivBytes.Length, encryptedContent.Length);

                        return Convert.ToBase64String(result);
                    }
                }
            }
        }

        public string Decrypt(string cipherText)
        {
            string key = "REPLACE_WITH_32_CHARACTER_KEY___";
            var fullCipher = Convert.FromBase64String(cipherText);

            var iv = new byte[16];
            // A decoded input shorter than 16 bytes gives a negative length here and throws. A
            // different key or altered bytes normally fail with a padding error while reading.
            var cipher = new byte[fullCipher.Length - iv.Length];

            Buffer.BlockCopy(fullCipher, 0, iv, 0, iv.Length);
            Buffer.BlockCopy(fullCipher, iv.Length, cipher, 0, cipher.Length);
            var keys = System.Text.Encoding.UTF8.GetBytes(key);

            using (var aesAlg = Aes.Create())
            {
                using (var decryptor = aesAlg.CreateDecryptor(keys, iv))
                {
                    string result;
                    using (var msDecrypt = new MemoryStream(cipher))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (var srDecrypt = new StreamReader(csDecrypt))
                            {
                                result = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                    return result;
                }
            }
        }
    }
}
