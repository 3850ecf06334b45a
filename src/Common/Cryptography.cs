/*
 * Encrypts token and destination models and arbitrary strings with AES, and decrypts those formats
 * and stored database connection settings. Every key string is first hashed into raw key bytes:
 * SHA-256 gives 32 bytes for most methods, and SHA-512 cut to 24 bytes is used for Decrypt512. Two
 * ciphertext layouts coexist. The model Encrypt overloads return ciphertext and IV as separate
 * Base64 strings, read back by the three-argument Decrypt. Encrypt(text, key) puts the IV in front
 * of the ciphertext in one Base64 string, read back by the two-argument Decrypt and by Decrypt512.
 * No fields are kept; each call creates and disposes its own Aes instance.
 */
using System.Security.Cryptography;
using System.Text;
using CloudConnectAgentApp.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace CloudConnectAgentApp.Common
{
    public class Cryptography
    {
        /// <summary>
        /// Serializes the token to JSON and encrypts it with a new random IV on every call. That IV
        /// is returned next to the ciphertext, and DecryptToken needs both to recover the token.
        /// </summary>
        public (string? encryptToken, string? vector) Encrypt(TokenModel token)
        {
            using (Aes aesAlg = Aes.Create())
            {
                // The stored key is Base64 text decoded to bytes, read as UTF-16, then hashed by
                // ProcessAesKey. DecryptToken repeats exactly these steps, so changing any one of
                // them makes existing tokens unreadable.
                aesAlg.Key = ProcessAesKey(Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
                aesAlg.GenerateIV();
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(JsonConvert.SerializeObject(token));
                        }
                        // Disposing the writer closes the CryptoStream, which writes the final
                        // padded block. ToArray is read only after that, so it returns the
                        // complete ciphertext; MemoryStream still allows ToArray once closed.
                        byte[] encryptedBytes = msEncrypt.ToArray();
                        return (Convert.ToBase64String(encryptedBytes), Convert.ToBase64String(aesAlg.IV));
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same scheme as the token overload, but is keyed by FTPDestinationKey.
        /// Decrypting needs the three-argument Decrypt with that key decoded the same way.
        /// </summary>
        public (string? destinationInfo, string? vector) Encrypt(DestinationInfoModel destinationInfo)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = ProcessAesKey(Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.FTPDestinationKey)));
                aesAlg.GenerateIV();
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(JsonConvert.SerializeObject(destinationInfo));
                        }
                        byte[] encryptedBytes = msEncrypt.ToArray();
                        return (Convert.ToBase64String(encryptedBytes), Convert.ToBase64String(aesAlg.IV));
                    }
                }
            }
        }

        /// <summary>
        /// Blank or whitespace-only text returns an empty string, so such values do not round-trip.
        /// Mode and padding stay at the Aes defaults, CBC and PKCS7, and the IV is the random one
        /// Aes.Create supplies.
        /// </summary>
        public string Encrypt(string text, string key)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return string.Empty;
            }

            byte[] toEncryptArray = Encoding.UTF8.GetBytes(text);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = ProcessAesKey(key); // 256 AesKey Key

                using (var ce = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV))
                {
                    using (var fromEncrypt = new MemoryStream())
                    {
                        using (var csEncrypt = new CryptoStream(fromEncrypt, ce, CryptoStreamMode.Write))
                        {
                            using (var ms = new MemoryStream(toEncryptArray))
                            {
                                ms.CopyTo(csEncrypt);
                            }
                        }

                        var encryptedBytes = fromEncrypt.ToArray();

                        // The output is the IV followed by the ciphertext. For example, 5 bytes of
                        // text pad to one 16-byte block, giving 16 + 16 = 32 bytes, which Base64
                        // encodes as 44 characters.
                        byte[] encryptedAndIV = new byte[aesAlg.IV.Length + encryptedBytes.Length];

                        Array.ConstrainedCopy(aesAlg.IV, 0, encryptedAndIV, 0, aesAlg.IV.Length);
                        Array.ConstrainedCopy(encryptedBytes, 0, encryptedAndIV, aesAlg.IV.Length, encryptedBytes.Length);

                        return Convert.ToBase64String(encryptedAndIV);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt(text, key) by taking the first IV-length (16) bytes as the IV and the
        /// rest as ciphertext. Any failure, such as bad Base64, a wrong key or input shorter than
        /// the IV, is caught and returns an empty string, which callers cannot tell apart from an
        /// empty plaintext.
        /// </summary>
        public string Decrypt(string encryptedText, string key)
        {
            if (string.IsNullOrWhiteSpace(encryptedText))
            {
                return "";
            }
            try
            {
                byte[] toEncryptedArray = Convert.FromBase64String(encryptedText);

                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = ProcessAesKey(key);
                    byte[] iv = new byte[aesAlg.IV.Length];
                    // In the 32-byte example, this leaves 16 bytes of ciphertext. Input shorter
                    // than 16 bytes gives a negative size, which throws and lands in the catch.
                    byte[] encryptedBytes = new byte[toEncryptedArray.Length - iv.Length];

                    // Copy the Vector
                    Array.ConstrainedCopy(toEncryptedArray, 0, iv, 0, iv.Length);
                    // Copy the encrypted bytes
                    Array.ConstrainedCopy(toEncryptedArray, iv.Length, encryptedBytes, 0, encryptedBytes.Length);

                    aesAlg.IV = iv;

                    using (var cd = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV))
                    {
                        using (var output = new MemoryStream())
                        {
                            using (var csDecrypt = new CryptoStream(output, cd, CryptoStreamMode.Write))
                            {
                                using (var ms = new MemoryStream(encryptedBytes))
                                {
                                    ms.CopyTo(csDecrypt);
                                }
                            }

                            var originalBytes = output.ToArray();

                            return Encoding.UTF8.GetString(originalBytes);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the same IV-then-ciphertext layout as the two-argument Decrypt, but with the
        /// 24-byte SHA-512 key. There is no try block, so bad Base64, a wrong key or input shorter
        /// than 16 bytes throws to the caller.
        /// </summary>
        public string Decrypt512(string encryptedText, string key)
        {
            if (string.IsNullOrWhiteSpace(encryptedText))
            {
                return "";
            }

            byte[] toEncryptedArray = Convert.FromBase64String(encryptedText);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = ProcessAesKey512(key);
                byte[] iv = new byte[aesAlg.IV.Length];
                byte[] encryptedBytes = new byte[toEncryptedArray.Length - iv.Length];

                // Copy the Vector
                Array.ConstrainedCopy(toEncryptedArray, 0, iv, 0, iv.Length);
                // Copy the encrypted bytes
                Array.ConstrainedCopy(toEncryptedArray, iv.Length, encryptedBytes, 0, encryptedBytes.Length);

                aesAlg.IV = iv;

                using (var cd = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV))
                {
                    using (var output = new MemoryStream())
                    {
                        using (var csDecrypt = new CryptoStream(output, cd, CryptoStreamMode.Write))
                        {
                            using (var ms = new MemoryStream(encryptedBytes))
                            {
                                ms.CopyTo(csDecrypt);
                            }
                        }

                        var originalBytes = output.ToArray();

                        return Encoding.UTF8.GetString(originalBytes);
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of the model Encrypt overloads: ciphertext and IV arrive as separate Base64
        /// strings. A blank text or vector returns an empty string. A wrong key usually fails the
        /// padding check and throws while the stream is read.
        /// </summary>
        public string Decrypt(string? encryptedText, string key, string vector)
        {
            if (string.IsNullOrWhiteSpace(encryptedText) || string.IsNullOrWhiteSpace(vector))
            {
                return "";
            }

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = ProcessAesKey(key);
                // The vector must decode to 16 bytes; any other length makes the IV setter throw.
                aesAlg.IV = Convert.FromBase64String(vector);
                aesAlg.Mode = CipherMode.CBC;
                aesAlg.Padding = PaddingMode.PKCS7;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor();

                byte[] bytes = Convert.FromBase64String(encryptedText);

                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // StreamReader decodes as UTF-8 by default, which matches the
                            // StreamWriter used in the Encrypt overloads.
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Decryption errors propagate, because only the JSON parse is inside the try. For blank
        /// input, Decrypt returns an empty string rather than null. JObject.Parse then throws, the
        /// catch swallows it, and a TokenModel with default values is returned.
        /// </summary>
        public TokenModel DecryptToken(string encryptedToken, string vector)
        {
            TokenModel token = new TokenModel();
            var json = new Cryptography().Decrypt(encryptedToken, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)), vector);

            if (json != null)
            {
                try
                {
                    dynamic data = JObject.Parse(json);

                    // Properties are read dynamically, so a property missing from the JSON assigns
                    // null. If a conversion throws partway through, the assignments already made
                    // stay on the returned token.
                    token.RefreshToken = data.RefreshToken;
                    token.AccessToken = data.AccessToken;
                    token.TokenType = data.TokenType;
                    token.TokenExpiration = data.TokenExpiration;
                }
                catch
                {
                }
            }
            return token;
        }

        /// <summary>
        /// A key string of any length hashes to exactly 32 bytes, so every key gives AES-256, and
        /// the same string always gives the same key.
        /// </summary>
        private byte[] ProcessAesKey(string key)
        {
            byte[] toKey;
            using (SHA256 sha256 = SHA256.Create())
            {
                toKey = sha256.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return toKey;
        }

        /// <summary>
        /// Only Decrypt512 uses this key. Data encrypted under the 32-byte SHA-256 key cannot be
        /// read with it.
        /// </summary>
        private byte[] ProcessAesKey512(string key)
        {
            byte[] tempKey;

            // Convert the key to a SHA-512 hash
            using (SHA512 sha512 = SHA512.Create())
            {
                tempKey = sha512.ComputeHash(Encoding.UTF8.GetBytes(key));
            }

            // Truncate or use the first 24 bytes (192 bits) of the hash for the key
            byte[] toKey = new byte[24];
            Buffer.BlockCopy(tempKey, 0, toKey, 0, 24);

            return toKey;
        }

        /// <summary>
        /// Turns a stored settings string into a PostgreSQL connection string. Entries are
        /// separated by ';' and each has the form name#encrypted-value. For example,
        /// "Server#A;Port#B" gives "Server=&lt;A decrypted&gt;;Port=&lt;B decrypted&gt;;". Empty
        /// entries, such as the one after a trailing ';', are skipped.
        /// </summary>
        public static string BuildPostgresDBConnectionString(string defaultConnectingString)
        {
            StringBuilder connectionStringBuilder = new StringBuilder();
            // Null input throws before any splitting.
            if (defaultConnectingString == null)
            {
                throw new ArgumentNullException("defaultConnectingString");
            }
            var connectionStringList = defaultConnectingString.Split(Char.Parse(";"));
            foreach (var item in connectionStringList)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    var tempConnectionString = item.Split(Char.Parse("#"));

                    // Names are matched after trimming and written out as literals, so surrounding
                    // spaces in the input are dropped. An unrecognized name still emits "=value;"
                    // with no name in front.
                    if (tempConnectionString[0].Trim().Equals("Server"))
                    {
                        connectionStringBuilder.Append("Server");
                    }
                    else if (tempConnectionString[0].Trim().Equals("Port"))
                    {
                        connectionStringBuilder.Append("Port");
                    }
                    else if (tempConnectionString[0].Trim().Equals("Database"))
                    {
                        connectionStringBuilder.Append("Database");
                    }
                    else if (tempConnectionString[0].Trim().Equals("Username"))
                    {
                        connectionStringBuilder.Append("Username");
                    }
                    else if (tempConnectionString[0].Trim().Equals("Password"))
                    {
                        connectionStringBuilder.Append("Password");
                    }

                    // Each value is decrypted with Decrypt512 under the decoded Encryption.Key. An
                    // entry without '#' has no index 1 and throws, and a value containing '#' is
                    // cut at that character.
                    connectionStringBuilder.Append("=" + new Cryptography().Decrypt512(tempConnectionString[1], Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))) + ";");
                }
            }
            return connectionStringBuilder.ToString();
        }
    }
}
