/*
 * Turns a plain password into a Base64 string by hashing it twice with SHA-256. The first round
 * uses a user salt and the second a session salt, both supplied Base64-encoded in secParams.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class SecureLogin
    {
        private String userSalt;
        private String sessionSalt;

        private String ALGO = "SHA-256";

        /// <summary>
        /// Reads only indices 1 and 2, so the array needs at least three entries or an
        /// IndexOutOfRangeException follows.
        /// </summary>
        public SecureLogin(String[] secParams)
        {
            userSalt = secParams[1];
            sessionSalt = secParams[2];
        }

        public String getAlgorithm()
        {
            return ALGO;
        }

        public String EncodePassword(String password)
        {
            byte[] passBytes = System.Text.UTF8Encoding.UTF8.GetBytes(password);
            byte[] userSaltBytes = Convert.FromBase64String(userSalt);
            // The second round hashes the 32-byte first digest, not the password, so the final
            // Base64 string is always 44 characters.
            byte[] hash1 = SaltedHash(passBytes, userSaltBytes);
            byte[] sessionSaltBytes = Convert.FromBase64String(sessionSalt);
            byte[] hash2 = SaltedHash(hash1, sessionSaltBytes);

            return Convert.ToBase64String(hash2);
        }

       /// <summary>
       /// The salt goes first. With a 16-byte salt and a 5-byte input, the buffer is 21 bytes: salt
       /// at positions 0 to 15 and input at 16 to 20.
       /// </summary>
       protected byte[] SaltedHash(byte[] pass, byte[] salt)
        { 	
            // concatenate pass and salt
            byte[] dataToHash = new byte[pass.Length + salt.Length];
            for (int i = 0; i < salt.Length; i++)
                dataToHash[i] = salt[i];  
            for (int i = 0; i < pass.Length; i++)
                dataToHash[salt.Length + i] = pass[i];       
            // hash data and return hash
            SHA256Managed hashTool = new SHA256Managed();
            byte[] hash = hashTool.ComputeHash(dataToHash);
            return hash;
         }
     }
}
