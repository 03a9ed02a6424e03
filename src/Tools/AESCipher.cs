/*
 * Encrypts and decrypts with AES-128 in CBC mode with PKCS7 padding, using a 16-byte key and a
 * 16-byte IV. These come from a cryptographic random generator, from one 32-byte buffer, or from
 * two separate arrays. Each Encrypt or Decrypt call builds a new RijndaelManaged from the current
 * Key and IV, so data decrypts only with the key and IV that encrypted it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Sudoku16App.Tools
{
    public class AESCipher
    {
        private const int KEY_SIZE_BYTES = 16;
        private const int IV_SIZE_BYTES = 16;

        public byte[] Key { get; set; }

        public byte[] IV { get; set; }

        public AESCipher()
        {
            InitArrays();

            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(Key);
                random.GetBytes(IV);
            }
        }

        /// <summary>
        /// The buffer needs at least 32 bytes: bytes 0–15 become the key and bytes 16–31 the IV; a
        /// shorter buffer makes Array.Copy throw.
        /// </summary>
        public AESCipher(byte[] keyWithIv)
        {
            InitArrays();
            Array.Copy(keyWithIv, 0, Key, 0, KEY_SIZE_BYTES);
            Array.Copy(keyWithIv, KEY_SIZE_BYTES, IV, 0, IV_SIZE_BYTES);
        }

        /// <summary>
        /// Copies only the first 16 bytes of each array; extra bytes are ignored and shorter arrays
        /// make Array.Copy throw.
        /// </summary>
        public AESCipher(byte[] key, byte[] iv)
        {
            InitArrays();
            Array.Copy(key, Key, KEY_SIZE_BYTES);
            Array.Copy(iv, IV, IV_SIZE_BYTES);
        }

        private void InitArrays()
        {
            Key = new byte[KEY_SIZE_BYTES];
            IV = new byte[IV_SIZE_BYTES];
        }

        public byte[] Encrypt(byte[] plain)
        {
            var manager = new RijndaelManaged();
            manager.Mode = CipherMode.CBC;
            manager.Padding = PaddingMode.PKCS7;
            // The sizes are set before Key and IV because changing KeySize or BlockSize discards a
            // key or IV that was already assigned.
            manager.KeySize = 128;
            manager.BlockSize = 128;
            manager.Key = Key;
            manager.IV = IV;

            var encryptor = manager.CreateEncryptor();
            // PKCS7 always adds padding, so the output is the next multiple of 16 above the input
            // length: 20 bytes give 32, and 16 bytes also give 32.
            return encryptor.TransformFinalBlock(plain, 0, plain.Length);
        }

        public byte[] Decrypt(byte[] encrypted)
        {
            var manager = new RijndaelManaged();
            manager.Mode = CipherMode.CBC;
            manager.Padding = PaddingMode.PKCS7;
            manager.KeySize = 128;
            manager.BlockSize = 128;
            manager.Key = Key;
            manager.IV = IV;

            var decryptor = manager.CreateDecryptor();
            return decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
        }
    }
}
