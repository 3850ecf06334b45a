/*
 * Derives PBKDF2 hashes with SHA-512 and returns them as uppercase hex text, and creates random
 * 64-byte salts.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CloudConnectAgentApp.Common
{
    public class HashGenerator
    {
        /// <summary>
        /// Changing this count changes every derived value, so stored hashes would stop matching.
        /// </summary>
        private static readonly int Iterations = 700000;

        public static string HashText(string text, byte[] salt)
        {
            // 64 bytes give a 128-character hex string.
            return PerformHash(text, salt, 64);
        }

        public static string HashAccountId(string text, byte[] salt)
        {
            // 10 bytes give 20 hex characters, the length that is appended to the FTP password
            // prefix.
            return PerformHash(text, salt, 10);
        }

        private static string PerformHash(string text, byte[] salt, int keySize)
        {
            var hashAlgorithmName = HashAlgorithmName.SHA512;
            byte[] hash = Rfc2898DeriveBytes.Pbkdf2(
                Encoding.UTF8.GetBytes(text),
                salt,
                Iterations,
                hashAlgorithmName,
                keySize);
            return Convert.ToHexString(hash);
        }
        public static byte[] GenerateSalt()
        {
            return RandomNumberGenerator.GetBytes(64);
        }
    }
}
