/*
 * Encrypts a string and decrypts it back; per the tests, input that is not Base64 decrypts to "".
 */
namespace Actores.DependencyServices
{
    public interface IEncryptionService
    {
        string Encrypt(string plainValue);
        string Decrypt(string encryptedValue);
    }
}
