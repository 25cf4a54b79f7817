/*
 * Encrypt writes a 16-byte IV followed by AES-256-CBC ciphertext of the UTF-8 text,
 * Base64-encoded, where the IV is the first 16 bytes of an HMAC-SHA256 of that text under MacKey.
 * Decrypt splits this layout, decrypts with EncKey, recomputes the IV from the recovered text and
 * rejects any mismatch. Both keys come only from the purpose string, so instances built with the
 * same purpose read each other's output.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TalneZo
{
    /// <summary>
    /// Deterministic AES encryption of short strings (settings secrets, record file names and their
    /// passwords). The same input always gives the same Base64 output, because that output names the
    /// local database files and opens them. The IV is derived from the text (HMAC), so Decrypt can
    /// check it and throws on anything that is not its own output.
    /// </summary>
    public class SimplerAES
    {
        private const string KEY_PURPOSE = "TalneZo.SimplerAES";

        private readonly byte[] EncKey;
        private readonly byte[] MacKey;

        public SimplerAES() : this(KEY_PURPOSE)
        {
        }

        protected SimplerAES(string purpose)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // Hashing the purpose with two different suffixes gives two distinct 32-byte keys,
                // one for AES and one for the HMAC.
                EncKey = sha.ComputeHash(Encoding.UTF8.GetBytes(purpose + "|enc"));
                MacKey = sha.ComputeHash(Encoding.UTF8.GetBytes(purpose + "|mac"));
            }
        }

        public string Encrypt(string text)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            // The IV depends only on the text and MacKey, so equal texts yield equal ciphertext.
            byte[] iv = SyntheticIV(plain);
            byte[] cipher;
            using (Aes aes = CreateAes(iv))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
            }
            byte[] output = new byte[iv.Length + cipher.Length];
            Buffer.BlockCopy(iv, 0, output, 0, iv.Length);
            Buffer.BlockCopy(cipher, 0, output, iv.Length, cipher.Length);
            return Convert.ToBase64String(output);
        }

        public string Decrypt(string text)
        {
            byte[] input = Convert.FromBase64String(text);
            // PKCS7 always adds padding, so valid input has at least 32 bytes: one IV block plus
            // one cipher block. Empty text, for example, encrypts to 16 + 16 bytes.
            if (input.Length < 32 || input.Length % 16 != 0)
            {
                throw new CryptographicException("Text není zašifrovaný.");
            }
            byte[] iv = new byte[16];
            Buffer.BlockCopy(input, 0, iv, 0, 16);
            byte[] plain;
            using (Aes aes = CreateAes(iv))
            using (ICryptoTransform dec = aes.CreateDecryptor())
            {
                // A wrong key or altered bytes may fail here on padding. Otherwise the IV check
                // below catches them.
                plain = dec.TransformFinalBlock(input, 16, input.Length - 16);
            }
            byte[] check = SyntheticIV(plain);
            int diff = 0;
            // The XORs are OR-ed over all 16 bytes without stopping early. diff stays zero only if
            // every byte matches.
            for (int i = 0; i < 16; i++)
            {
                diff |= check[i] ^ iv[i];
            }
            if (diff != 0)
            {
                throw new CryptographicException("Text není zašifrovaný.");
            }
            return Encoding.UTF8.GetString(plain);
        }

        private byte[] SyntheticIV(byte[] plain)
        {
            using (HMACSHA256 hmac = new HMACSHA256(MacKey))
            {
                byte[] hash = hmac.ComputeHash(plain);
                byte[] iv = new byte[16];
                // The 32-byte HMAC is cut down to the 16-byte AES block size.
                Buffer.BlockCopy(hash, 0, iv, 0, 16);
                return iv;
            }
        }

        private Aes CreateAes(byte[] iv)
        {
            Aes aes = Aes.Create();
            aes.KeySize = 256;
            aes.Key = EncKey;
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
