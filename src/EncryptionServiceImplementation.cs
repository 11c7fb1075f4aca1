using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Actores.DependencyServices;

[assembly: Xamarin.Forms.Dependency(typeof(Actores.Droid.EncryptionServiceImplementation))]
namespace Actores.Droid
{
    /// <summary>
    /// Key and IV come only from the constants below, so equal plain values always give equal
    /// cipher text. Decrypt reverses Encrypt only while both methods derive them identically.
    /// </summary>
    public class EncryptionServiceImplementation : IEncryptionService
    {
        /// <summary>
        /// Changing either constant makes every previously stored cipher text undecryptable.
        /// </summary>
        private const string EncryptionSalt = "ENCRYPTION_SALT_PLACEHOLDER";
        private const string EncryptionPassword = "ENCRYPTION_PASSWORD_PLACEHOLDER";

        public string Encrypt(string plainValue)
        {
            // Failure returns an empty string; a successful result is never empty, because padding
            // adds at least one block.
            string cipherValue = "";
            try
            {
                // Create an array from the salt string, using the ASCII encoding.
                byte[] saltBytes = Encoding.ASCII.GetBytes(EncryptionSalt);

                // Create the Rfc2898DeriveBytes for generating the key and IV.
                var deriveBytes = new Rfc2898DeriveBytes(EncryptionPassword, saltBytes);

                // Instantiate the RijndaelManaged object used as the Rijndael algorithm.
                var cipher = new RijndaelManaged();

                // With RijndaelManaged defaults of a 256-bit key and 128-bit block, this reads 32
                // key bytes and then 16 IV bytes.
                int keySizeInBytes = cipher.KeySize / 8;
                int ivSizeInBytes = cipher.BlockSize / 8;
                // Use the Rijndael alg's Key and IV derived from the password and salt.
                cipher.Key = deriveBytes.GetBytes(keySizeInBytes);
                // The IV continues the same derived byte stream after the key, so Decrypt must
                // read them in the same order.
                cipher.IV = deriveBytes.GetBytes(ivSizeInBytes);
                // Create an array from plainValue using UTF8 encoding.

                byte[] cipherBytes;
                using (ICryptoTransform encryptor = cipher.CreateEncryptor(cipher.Key, cipher.IV))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plainValue);
                    cipherBytes = InMemoryCrypt(data, encryptor);
                }

                // Convert the cipherBytes array to string and return it
                cipherValue = Convert.ToBase64String(cipherBytes);
            }
            catch(Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
            }
            return cipherValue;
        }

        /// <summary>
        /// Runs data through the transform in one pass. Disposing the CryptoStream writes the final
        /// padded block, so ToArray must run after the using block.
        /// </summary>
        private static byte[] InMemoryCrypt(byte[] data, ICryptoTransform transform)
        {
            var memory = new System.IO.MemoryStream();
            try
            {
                using (Stream stream = new CryptoStream(memory, transform, CryptoStreamMode.Write))
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch(Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
                // Rethrown so the calling method's catch returns its empty default.
                throw;
            }
            return memory.ToArray();
        }

        /// <summary>
        /// Returns an empty string for invalid Base64 or bad padding, as well as for any other
        /// failure.
        /// </summary>
        public string Decrypt(string encryptedValue)
        {
            string plainValue = "";
            try
            {
                byte[] saltBytes = Encoding.ASCII.GetBytes(EncryptionSalt);
                var deriveBytes = new Rfc2898DeriveBytes(EncryptionPassword, saltBytes);

                // Instantiate the RijndaelManaged object used as the Rijndael algorithm.
                var cipher = new RijndaelManaged();

                int keySizeInBytes = cipher.KeySize / 8;
                int ivSizeInBytes = cipher.BlockSize / 8;

                // Use the Rijndael alg's Key and IV derived from the password and salt.
                cipher.Key = deriveBytes.GetBytes(keySizeInBytes);
                cipher.IV = deriveBytes.GetBytes(ivSizeInBytes);

                byte[] plainBytes;
                using (ICryptoTransform decryptor = cipher.CreateDecryptor(cipher.Key, cipher.IV))
                {
                    // Input must be the Base64 text produced by Encrypt.
                    byte[] data = Convert.FromBase64String(encryptedValue);
                    plainBytes = InMemoryCrypt(data, decryptor);
                }

                // Convert the plainBytes array to a UTF8 string and return it.
                plainValue = Encoding.UTF8.GetString(plainBytes);

            }catch(Exception exception)
            {
                System.Diagnostics.Debug.WriteLine(exception.Message);
            }
            return plainValue;
        }
    }
}
