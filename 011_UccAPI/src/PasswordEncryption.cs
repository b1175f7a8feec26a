/*
 * Encrypts and decrypts short strings with Rijndael in CBC mode, using a 256-bit key and a 256-bit
 * block, and carries the result as Base64 text. Both directions share one lazily created algorithm
 * object and parse the key and IV from hex constants on every call. Null or empty input gives an
 * empty string. Any failure, including a key string that fails to parse, is logged and also gives
 * an empty string.
 */
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UccAPI
{
    class PasswordEncryption
    {
        private const string rijndael1 = "REPLACE_WITH_256_BIT_KEY_AS_64_HEX_CHARS";
        private const string rijndael2 = "REPLACE_WITH_256_BIT_IV_AS_64_HEX_CHARS";

        private static Logger m_logger = NLog.LogManager.GetCurrentClassLogger();


        static SymmetricAlgorithm symmetricAlgorithm;
        /// <summary>
        /// Setting the block size to 256 bits makes this Rijndael rather than AES, whose block is
        /// fixed at 128 bits.
        /// </summary>
        private static SymmetricAlgorithm GetSymmetricAlgorithm()
        {
            if (symmetricAlgorithm == null)
            {
                Rijndael crypto = Rijndael.Create();
                crypto.Mode = CipherMode.CBC;
                crypto.KeySize = 256;
                crypto.BlockSize = 256;
                symmetricAlgorithm = crypto;
            }
            return symmetricAlgorithm;
        }

        internal static string decrypt(string value)
        {
            if (String.IsNullOrEmpty(value))
                return "";

            try
            {
                ICryptoTransform decryptor = GetSymmetricAlgorithm().CreateDecryptor(HexStringToByteArray(rijndael1), HexStringToByteArray(rijndael2));

                byte[] bytes = Convert.FromBase64String(value);
                MemoryStream memoryStream = new MemoryStream(bytes);
                CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

                // With padding, the plaintext is never longer than the ciphertext, so a buffer of
                // the ciphertext's length is large enough. Only the first decryptedCount bytes are
                // decoded.
                byte[] decryptedBytes = new byte[bytes.Length];
                var decryptedCount = cryptoStream.Read(decryptedBytes, 0, decryptedBytes.Length);
                memoryStream.Close();
                cryptoStream.Close();
                var result = Encoding.UTF8.GetString(decryptedBytes, 0, decryptedCount);
                return result;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("decrypt", ex);
            }

            return "";
        }


        internal static string encrypt(string value)
        {
            if (String.IsNullOrEmpty(value))
                return "";

            try
            {
                ICryptoTransform encryptor = GetSymmetricAlgorithm().CreateEncryptor(HexStringToByteArray(rijndael1), HexStringToByteArray(rijndael2));

                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                byte[] encoded = Encoding.UTF8.GetBytes(value);
                cryptoStream.Write(encoded, 0, encoded.Length);
                // FlushFinalBlock writes the last padded block, which the output would otherwise
                // lack. With the default PKCS7 padding, a 5-byte input becomes one 32-byte block,
                // which is 44 Base64 characters.
                cryptoStream.FlushFinalBlock();

                byte[] encrypted = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();

                var result = Convert.ToBase64String(encrypted);
                return result;
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("encrypt", ex);
            }

            return "";
        }

        /// <summary>
        /// Turns each pair of hex digits into one byte, so "0A1f" gives 0x0A, 0x1F. Null input
        /// throws ArgumentNullException; odd-length or non-hex text throws ArgumentException.
        /// Inside encrypt and decrypt these are caught, logged and turned into an empty string.
        /// </summary>
        private static byte[] HexStringToByteArray(String hexString)
        {
            if (null == hexString)
                throw new ArgumentNullException("hexString", "hexString to be converted must be given");
            if (0 != hexString.Length % 2)
                throw new ArgumentException("hexString must have even length", "hexString");

            byte[] DecodedBytes = new byte[hexString.Length / 2];

            try
            {
                for (int ByteLoop = 0; ByteLoop < DecodedBytes.Length; ByteLoop++)
                {
                    DecodedBytes[ByteLoop] = Convert.ToByte(hexString.Substring(ByteLoop * 2, 2), 16);
                }
            }
            catch (FormatException ex)
            {
                throw new ArgumentException("hexString is not a valid hex number", "hexString", ex);
            }
            catch (OverflowException ex)
            {
                throw new ArgumentException("hexString is not a valid hex number", "hexString", ex);
            }

            return DecodedBytes;
        }
    }
}
