/*
 * Turns project content into an encrypted blob and back. The data is compressed with GZip,
 * encrypted with AES under a key derived from fixed passphrase and salt bytes, and prefixed with
 * an IV generated for each call. Both directions must use the same derived key, which CreateAes
 * caches under a lock until ResetKey clears it.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Compression;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Cryptography
{
    /// <summary>
    /// Compresses and encrypts (AES) the protected parts of a project with the key this helper holds,
    /// and reverses it. The output is the random IV followed by the cipher text.
    /// </summary>
    public static class EncryptionHelper
    {
        private static readonly byte[] Passphrase = Encoding.UTF8.GetBytes("PersistenceLayer.ProtectedContent");
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("PersistenceLayer.Salt");
        private static readonly object KeyLock = new object();
        private static byte[] _key;

        public static byte[] CompressAndEcrypt(byte[] data)
        {
            using (Aes aes = CreateAes())
            {
                // A new IV on each call means the same input encrypts differently each time;
                // decryption needs the IV, so it is written unencrypted first.
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    // The crypto stream leaves output open, and disposing it writes the last
                    // padded block before ToArray. With the default CBC mode and PKCS7 padding, 40
                    // compressed bytes become 16 IV bytes plus 48 cipher bytes, 64 in all.
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write, true))
                    {
                        byte[] compressed = Compressor.CompressBytes(data);
                        crypto.Write(compressed, 0, compressed.Length);
                    }

                    return output.ToArray();
                }
            }
        }

        public static byte[] DecryptAndDecompress(byte[] data)
        {
            using (Aes aes = CreateAes())
            {
                // BlockSize is 128 bits, so the first 16 bytes are taken as the IV and the rest as
                // cipher text.
                var iv = new byte[aes.BlockSize / 8];
                var input = new MemoryStream(data);
                input.Read(iv, 0, iv.Length);
                aes.IV = iv;
                using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var compressed = new MemoryStream())
                {
                    crypto.CopyTo(compressed);
                    return Compressor.DecompressBytes(compressed.ToArray());
                }
            }
        }

        /// <summary>
        /// Drops the derived key, so the next call derives it afresh.
        /// </summary>
        public static void ResetKey()
        {
            lock (KeyLock)
            {
                _key = null;
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            lock (KeyLock)
            {
                if (_key == null)
                {
                    // PBKDF2 with SHA-256 and 10000 iterations gives 32 bytes, so AES runs with a
                    // 256-bit key.
                    _key = Rfc2898DeriveBytes.Pbkdf2(Passphrase, Salt, 10000, HashAlgorithmName.SHA256, 32);
                }

                aes.Key = _key;
            }

            return aes;
        }
    }
}
