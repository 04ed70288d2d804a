/*
 * Converts text to and from a single string of three semicolon-separated Base64 fields (IV, key,
 * ciphertext) using Triple DES. Encrypt makes a new key and IV on each call and writes them into
 * its output, and Decrypt reads them back from the first two fields, so Decrypt only accepts
 * strings in the format Encrypt produces.
 */
using System;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    using System.Security.Cryptography;
    using System.Text;

    internal sealed class Cryptography
    {
        internal static string Encrypt(string clearText)
        {
            // A new provider generates a random key and IV, so repeated calls on the same text
            // give different strings.
            using (SymmetricAlgorithm algorithm = new TripleDESCryptoServiceProvider())
            {
                var enc = algorithm.CreateEncryptor();

                // Decrypt decodes with the same Encoding.Default, so both sides must share one
                // default encoding for the text to round-trip.
                byte[] bytes = Encoding.Default.GetBytes(clearText);

                byte[] encrypted = enc.TransformFinalBlock(bytes, 0, bytes.Length);

                return String.Format(
                    "{0};{1};{2}",
                    Convert.ToBase64String(algorithm.IV),
                    Convert.ToBase64String(algorithm.Key),
                    Convert.ToBase64String(encrypted));
            }
        }

        internal static string Decrypt(string encryptedText)
        {
            // Null or empty input gives an empty string instead of an exception.
            if (String.IsNullOrEmpty(encryptedText))
            {
                return String.Empty;
            }

            using (SymmetricAlgorithm algorithm = new TripleDESCryptoServiceProvider())
            {
                // Fields are read by position (IV, key, ciphertext), so fewer than three fields
                // throws IndexOutOfRangeException.
                string[] parts = encryptedText.Split(new[] {";"}, StringSplitOptions.None);

                algorithm.IV = Convert.FromBase64String(parts[0]);
                algorithm.Key = Convert.FromBase64String(parts[1]);

                var dec = algorithm.CreateDecryptor();
                byte[] bytes = Convert.FromBase64String(parts[2]);

                // Padding is removed here, and a wrong key or damaged data throws
                // CryptographicException.
                byte[] decrypted = dec.TransformFinalBlock(bytes, 0, bytes.Length);

                string result = Encoding.Default.GetString(decrypted);

                return result;
            }
        }
    }
}
