/*
 * Provides two password-based symmetric schemes over Rijndael. Encrypt and Decrypt work on
 * strings: each Encrypt call draws a fresh random salt and IV, derives the key with PBKDF2 from
 * the given password or the shared KeyPass, and returns Base64 of salt, then IV, then ciphertext,
 * the layout Decrypt splits apart again. EncryptBytes and DecryptBytes work on raw bytes with the
 * static salt and derive both IV and key from the password. Block size, mode, padding, iteration
 * count and key length come from DataResources and must agree within each encrypt and decrypt
 * pair.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System;
using System.Text;

namespace integradorcoreterminal.Infrastructure
{
    internal static class Cipher
    {
        /// <summary>
        /// Keeps the default password out of debugger variable windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string keyPass;

        /// <summary>
        /// Used only by EncryptBytes and DecryptBytes; both must see the same value for a round
        /// trip to work.
        /// </summary>
        private static readonly byte[] salt;

        /// <summary>
        /// Default password for Encrypt and Decrypt when none is passed. It is static, so one
        /// setting applies to every caller.
        /// </summary>
        internal static string KeyPass
        {
            get { return keyPass; }
            set { keyPass = value; }
        }

        internal static string Encrypt(string text, string password = null)
        {
            // Null or empty input is returned unchanged, and Decrypt does the same, so those
            // values round-trip as themselves.
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Both come from GenerateRandomBytes, so they have the same length, and the offsets in
            // Decrypt have to match it.
            byte[] saltBytes = GenerateRandomBytes();
            byte[] ivBytes = GenerateRandomBytes();
            byte[] plainBytes = Encoding.UTF8.GetBytes(text);
            // The iteration count here, and the key length below, must equal the values Decrypt
            // reads; otherwise the derived key differs and decryption fails.
            System.Security.Cryptography.Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(password ?? KeyPass, saltBytes, DataResources.ReadInt32(264));
            try
            {
                byte[] keyBytes = keyDerivation.GetBytes(DataResources.ReadInt32(268));
                RijndaelManaged rijndael = new RijndaelManaged();
                try
                {
                    rijndael.BlockSize = DataResources.ReadInt32(272);
                    rijndael.Mode = (System.Security.Cryptography.CipherMode)DataResources.ReadInt32(276);
                    rijndael.Padding = (System.Security.Cryptography.PaddingMode)DataResources.ReadInt32(280);
                    System.Security.Cryptography.ICryptoTransform encryptor = rijndael.CreateEncryptor(keyBytes, ivBytes);
                    try
                    {
                        System.IO.MemoryStream memoryStream = new MemoryStream();
                        try
                        {
                            System.Security.Cryptography.CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, (System.Security.Cryptography.CryptoStreamMode)DataResources.ReadInt32(284));
                            try
                            {
                                cryptoStream.Write(plainBytes, DataResources.ReadInt32(288), plainBytes.Length);
                                // Writes the final padded block; without it, the last block would
                                // be missing from memoryStream.
                                cryptoStream.FlushFinalBlock();
                                // Output layout is salt, then IV, then ciphertext. For an n-byte
                                // salt and IV and c bytes of ciphertext, the Base64 decodes to 2n
                                // + c bytes.
                                byte[] result = saltBytes;
                                result = Enumerable.ToArray(Enumerable.Concat(result, ivBytes));
                                result = Enumerable.ToArray(Enumerable.Concat(result, memoryStream.ToArray()));
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Convert.ToBase64String(result);
                            }
                            finally
                            {
                                if (cryptoStream != null)
                                {
                                    cryptoStream.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (memoryStream != null)
                            {
                                memoryStream.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (encryptor != null)
                        {
                            encryptor.Dispose();
                        }
                    }
                }
                finally
                {
                    if (rijndael != null)
                    {
                        rijndael.Dispose();
                    }
                }
            }
            finally
            {
                if (keyDerivation != null)
                {
                    keyDerivation.Dispose();
                }
            }
        }

        internal static string Decrypt(string text, string password = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Throws FormatException for text that is not valid Base64, before any key work
            // starts.
            byte[] allBytes = Convert.FromBase64String(text);
            // Splits the layout Encrypt produced: salt first, IV next, the rest ciphertext. For an
            // n-byte salt and IV and an input decoding to L bytes, the ciphertext is L − 2n bytes,
            // so the stored offsets must equal n and 2n.
            byte[] saltBytes = Enumerable.ToArray(Enumerable.Take(allBytes, DataResources.ReadInt32(292)));
            byte[] ivBytes = Enumerable.ToArray(Enumerable.Take(Enumerable.Skip(allBytes, DataResources.ReadInt32(296)), DataResources.ReadInt32(300)));
            byte[] cipherBytes = Enumerable.ToArray(Enumerable.Take(Enumerable.Skip(allBytes, DataResources.ReadInt32(304)), allBytes.Length - DataResources.ReadInt32(308)));
            System.Security.Cryptography.Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(password ?? KeyPass, saltBytes, DataResources.ReadInt32(312));
            try
            {
                byte[] keyBytes = keyDerivation.GetBytes(DataResources.ReadInt32(316));
                RijndaelManaged rijndael = new RijndaelManaged();
                try
                {
                    rijndael.BlockSize = DataResources.ReadInt32(320);
                    rijndael.Mode = (System.Security.Cryptography.CipherMode)DataResources.ReadInt32(324);
                    rijndael.Padding = (System.Security.Cryptography.PaddingMode)DataResources.ReadInt32(328);
                    System.Security.Cryptography.ICryptoTransform decryptor = rijndael.CreateDecryptor(keyBytes, ivBytes);
                    try
                    {
                        System.IO.MemoryStream memoryStream = new MemoryStream(cipherBytes);
                        try
                        {
                            System.Security.Cryptography.CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, (System.Security.Cryptography.CryptoStreamMode)DataResources.ReadInt32(332));
                            try
                            {
                                // Sized to the ciphertext length, which is enough because a block
                                // cipher's plaintext is never longer than its ciphertext. Only the
                                // bytesRead bytes are decoded.
                                byte[] plainBytes = new byte[cipherBytes.Length];
                                int bytesRead = cryptoStream.Read(plainBytes, DataResources.ReadInt32(336), plainBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainBytes, DataResources.ReadInt32(340), bytesRead);
                            }
                            finally
                            {
                                if (cryptoStream != null)
                                {
                                    cryptoStream.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (memoryStream != null)
                            {
                                memoryStream.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (decryptor != null)
                        {
                            decryptor.Dispose();
                        }
                    }
                }
                finally
                {
                    if (rijndael != null)
                    {
                        rijndael.Dispose();
                    }
                }
            }
            finally
            {
                if (keyDerivation != null)
                {
                    keyDerivation.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a fresh array of cryptographically random bytes on each call, with the length
        /// stored in DataResources.
        /// </summary>
        private static byte[] GenerateRandomBytes()
        {
            byte[] randomBytes = new byte[DataResources.ReadInt32(344)];
            RNGCryptoServiceProvider randomGenerator = new RNGCryptoServiceProvider();
            try
            {
                randomGenerator.GetBytes(randomBytes);
            }
            finally
            {
                if (randomGenerator != null)
                {
                    randomGenerator.Dispose();
                }
            }
            return randomBytes;
        }

        internal static byte[] EncryptBytes(byte[] data, string password)
        {
            // Rijndael.Create keeps its default mode and padding; only Key and IV are set here.
            System.Security.Cryptography.Rijndael rijndael = Rijndael.Create();
            System.Security.Cryptography.Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(password, salt);
            // The IV is drawn first and the key second from one derivation stream. DecryptBytes
            // draws in the same order and sizes; swapping them would produce different values.
            rijndael.IV = keyDerivation.GetBytes(DataResources.ReadInt32(348));
            rijndael.Key = keyDerivation.GetBytes(DataResources.ReadInt32(352));
            System.IO.MemoryStream memoryStream = new MemoryStream();
            System.Security.Cryptography.CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), (System.Security.Cryptography.CryptoStreamMode)DataResources.ReadInt32(356));
            cryptoStream.Write(data, DataResources.ReadInt32(360), data.Length);
            // Close flushes the final block into memoryStream, and ToArray still works after the
            // stream is closed.
            cryptoStream.Close();
            keyDerivation.Dispose();
            rijndael.Dispose();
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Mirrors EncryptBytes: the same password and salt give the same IV and key, and the
        /// decrypted bytes collect in memoryStream as the data is written.
        /// </summary>
        internal static byte[] DecryptBytes(byte[] data, string password)
        {
            System.Security.Cryptography.Rijndael rijndael = Rijndael.Create();
            System.Security.Cryptography.Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(password, salt);
            rijndael.IV = keyDerivation.GetBytes(DataResources.ReadInt32(364));
            rijndael.Key = keyDerivation.GetBytes(DataResources.ReadInt32(368));
            System.IO.MemoryStream memoryStream = new MemoryStream();
            System.Security.Cryptography.CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(), (System.Security.Cryptography.CryptoStreamMode)DataResources.ReadInt32(372));
            cryptoStream.Write(data, DataResources.ReadInt32(376), data.Length);
            cryptoStream.Close();
            keyDerivation.Dispose();
            rijndael.Dispose();
            return memoryStream.ToArray();
        }
    }
}
