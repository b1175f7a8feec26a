/*
 * Encrypts and decrypts short strings, such as the stored Exchange password, with Rijndael in CBC
 * mode using a fixed key and IV held as hex constants. Both directions share one lazily created
 * algorithm instance and convert the constants to bytes on every call. encrypt returns Base64 of
 * the ciphertext, and decrypt reverses it back to the original UTF-8 text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace OutlookConnector
{
    internal class PasswordEncryption
    {
        private const string rijndael1 = "<RIJNDAEL_KEY_HEX>";
        private const string rijndael2 = "<RIJNDAEL_IV_HEX>";

        /// <summary>
        /// Created on first use and reused afterwards. Only its settings are shared, since each
        /// call builds its own transform.
        /// </summary>
        private static SymmetricAlgorithm symmetricAlgorithm;

        private static SymmetricAlgorithm GetSymmetricAlgorithm()
        {
            if (symmetricAlgorithm == null)
            {
                var rijndael = Rijndael.Create();

                rijndael.Mode = CipherMode.CBC;
                rijndael.KeySize = 256;
                // With a 256-bit block, the IV and every ciphertext block are 32 bytes long.
                rijndael.BlockSize = 256;

                symmetricAlgorithm = rijndael;
            }

            return symmetricAlgorithm;
        }

        internal static String decrypt(String value)
        {
            ICryptoTransform cryptoTransform = GetSymmetricAlgorithm().CreateDecryptor(HexStringToByteArray(rijndael1),HexStringToByteArray(rijndael2));
            var encodedBytes = Convert.FromBase64String(value);
            var memoryStream = new MemoryStream(encodedBytes);
            var cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read);
            // Plaintext is never longer than its padded ciphertext, so a buffer of the ciphertext
            // length is large enough. count gives the real length once padding is removed.
            var decodedBytes = new byte[encodedBytes.Length];

            int count = cryptoStream.Read(decodedBytes, 0, decodedBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            string str = Encoding.UTF8.GetString(decodedBytes, 0, count);
            return str;
        }

        internal static String encrypt(String value)
        {
            ICryptoTransform cryptoTransform = GetSymmetricAlgorithm().CreateEncryptor(HexStringToByteArray(rijndael1),HexStringToByteArray(rijndael2));

            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
            byte[] decodedBytes = Encoding.UTF8.GetBytes(value);
            cryptoStream.Write(decodedBytes, 0, decodedBytes.Length);
            // FlushFinalBlock writes the padded last block; without it the final bytes would be
            // missing from the stream. A 5-byte input becomes one 32-byte block, which is 44
            // Base64 characters.
            cryptoStream.FlushFinalBlock();
            byte[] encodedBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();

            string s = Convert.ToBase64String(encodedBytes);
            return s;
        }

        /// <summary>
        /// Turns each pair of hex digits into one byte, so "0aFF" gives 0x0A, 0xFF. Null input
        /// throws ArgumentNullException. Odd-length or non-hex input throws ArgumentException,
        /// keeping the parse error as the inner exception.
        /// </summary>
        private static byte[] HexStringToByteArray(string hexString)
        {
            if (hexString == null)
            {
                throw new ArgumentNullException("hexString", "hexString to be converted must be given");
            }
            if (hexString.Length % 2 == 1)
            {
                throw new ArgumentException("hexString must have even length", "hexString");
            }

            byte[] rawBytes = new byte[hexString.Length / 2];

            try
            {
                for (int i = 0; i < rawBytes.Length; i++)
                {
                    rawBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
                }
            }
            catch (FormatException fe)
            {
                throw new ArgumentException("hexString is not a valid hexagesimal number", "hexString", fe);
            }
            catch (OverflowException oe)
            {
                throw new ArgumentException("hexString is not a valid hexagesimal number", "hexString", oe);
            }

            return rawBytes;
        }
    }
}
