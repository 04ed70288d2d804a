/*
 * Encrypts text with Triple DES under the key and IV that each new provider generates, then packs
 * IV, key and ciphertext into one semicolon-separated Base64 string that Decrypt splits apart to
 * restore the provider and recover the text.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    internal sealed class Cryptography
    {
        internal static string Encrypt(string clearText)
        {
            using (SymmetricAlgorithm provider = new TripleDESCryptoServiceProvider())
            {
                ICryptoTransform transform = provider.CreateEncryptor();
                byte[] tmp = System.Text.Encoding.Default.GetBytes(clearText);
                byte[] array = transform.TransformFinalBlock(tmp, 0, tmp.Length);

                // Base64 output never contains ';', so splitting "iv;key;data" gives exactly these
                // three parts back as components[0], [1] and [2].
                return string.Format("{0};{1};{2}",
                    Convert.ToBase64String(provider.IV),
                    Convert.ToBase64String(provider.Key),
                    Convert.ToBase64String(array));
            }
        }

        internal static string Decrypt(string encryptedText)
        {
            // Null or empty input returns an empty string, because splitting "" yields one part
            // and reading components[1] would throw.
            if (string.IsNullOrEmpty(encryptedText))
            {
                return String.Empty;
            }

            using (SymmetricAlgorithm provider = new TripleDESCryptoServiceProvider())
            {
                string[] components = encryptedText.Split(new string[] { ";" }, StringSplitOptions.None);
                provider.IV = Convert.FromBase64String(components[0]);
                provider.Key = Convert.FromBase64String(components[1]);
                ICryptoTransform transform = provider.CreateDecryptor();
                byte[] array = Convert.FromBase64String(components[2]);
                byte[] encrypted = transform.TransformFinalBlock(array, 0, array.Length);

                // Encoding.Default is used in both directions, so text comes back unchanged only
                // when encryption and decryption run with the same default encoding.
                return System.Text.Encoding.Default.GetString(encrypted);
            }
        }
    }
}
