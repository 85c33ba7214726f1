/*
 * Pairs encrypting a string with decrypting cipher text back to a string.
 */
namespace Business.Services.Interfaces
{
    public interface IEncryptionService
    {
        string Encrypt(string text);
        string Decrypt(string cipherText);
    }
}
