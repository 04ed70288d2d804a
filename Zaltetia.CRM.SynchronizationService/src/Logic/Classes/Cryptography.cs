/*
 * Converts a string to and from one text token made of three Base64 parts separated by semicolons:
 * the Triple DES IV, the key and the encrypted bytes. Encrypt creates a new provider, with its own
 * generated key and IV, on every call. Decrypt splits the token and rebuilds the decryptor from
 * the first two parts, so it can read any output of Encrypt.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
  internal sealed class Cryptography
  {
    #region methods

    internal static string Encrypt(string clearText)
    {
      byte[] clearBytes;
      byte[] encryptedBytes;
      string result;

      using (SymmetricAlgorithm encAlgorithm = new TripleDESCryptoServiceProvider())
      {
        ICryptoTransform encrypter = encAlgorithm.CreateEncryptor();
        clearBytes = Encoding.Default.GetBytes(clearText);
        encryptedBytes = encrypter.TransformFinalBlock(clearBytes, 0, clearBytes.Length);

        result = String.Format("{0};{1};{2}",
                                  Convert.ToBase64String(encAlgorithm.IV),
                                  Convert.ToBase64String(encAlgorithm.Key),
                                  Convert.ToBase64String(encryptedBytes));
      }

      return result;
    }
    internal static string Decrypt(string encryptedText)
    {
      string[] parts;
      ICryptoTransform decrypter;

      byte[] encryptedBytes;
      byte[] decryptedBytes;
      string result;

      // Null or empty input returns an empty string instead of throwing.
      if (String.IsNullOrEmpty(encryptedText))
      {
        return String.Empty;
      }

      using (SymmetricAlgorithm encAlgorithm = new TripleDESCryptoServiceProvider())
      {
        // Base64 text never contains a semicolon, so this split yields exactly the three parts
        // that Encrypt wrote; a token with fewer parts throws when it is indexed below.
        parts = encryptedText.Split(new string[] { ";" }, StringSplitOptions.None);

        encAlgorithm.IV = Convert.FromBase64String(parts[0]);
        encAlgorithm.Key = Convert.FromBase64String(parts[1]);

        decrypter = encAlgorithm.CreateDecryptor();
        encryptedBytes = Convert.FromBase64String(parts[2]);

        decryptedBytes = decrypter.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

        result = Encoding.Default.GetString(decryptedBytes);
      }

      return result;
    }

    #endregion
  }
}
