/*
 * Paired string operations: Encrypt produces cipher text and Decrypt takes cipher text back to
 * text.
 */
using System;

namespace WebAPI.Services.Interfaces
{
    public interface IEncryptionService
    {
        String Encrypt(String text);
        String Decrypt(String cipherText);
    }
}
