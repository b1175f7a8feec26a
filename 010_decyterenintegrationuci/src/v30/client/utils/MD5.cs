/*
 * Hashes a string with MD5 and renders the 16-byte digest as a 32-character lowercase hexadecimal
 * string. toMd5Digest encodes and digests the input, then passes the bytes to toHexStr. toHexStr
 * looks each half-byte up in HEX_CHARS, which the static constructor fills once. A missing MD5
 * algorithm surfaces as IllegalStateException.
 */
using System;
namespace de.cyteren.integration.uci.v30.client.utils
{
    [global::IKVM.Attributes.SourceFileAttribute("MD5.java")]
    public class MD5 : global::java.lang.Object
    {
        /// <summary>
        /// The table holds sixteen characters indexed by nibble value 0 to 15.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static char[] HEX_CHARS;

        [global::IKVM.Attributes.LineNumberTable(44)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static MD5()
        {
            {
                HEX_CHARS = global::java.lang.String.instancehelper_toCharArray("0123456789abcdef");
            }
        }
        
        [global::IKVM.Attributes.LineNumberTable(33)]
        public static string toMd5Digest(string input)
        {
            global::java.security.MessageDigest digest;
            byte[] output;
            string outputHexStr;
            try
            {
                digest = global::java.security.MessageDigest.getInstance("MD5");
                // String.getBytes without a charset uses the platform default, so non-ASCII input
                // can hash differently on differently configured machines.
                output = digest.digest(global::java.lang.String.instancehelper_getBytes(input));
                outputHexStr = toHexStr(output);
            }
            catch (global::java.security.NoSuchAlgorithmException e)
            {
                global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.IllegalStateException("Mesage Digest MD5 is not present", e);
            }
            return outputHexStr;
        }

        [global::IKVM.Attributes.LineNumberTable(42)]
        private static string toHexStr(byte[] b)
        {
            char[] buf;
            {
                // Each byte becomes two characters, high nibble first. For byte 0xA7, (0xA7 & 240)
                // >> 4 = 10 gives 'a' and 0xA7 & 15 = 7 gives '7', so the output is "a7".
                buf = new char[2 * b.Length];
                for (int i = 0; i < b.Length; i++)
                {
                    buf[2 * i] = HEX_CHARS[(b[i] & 240) >> 4];
                    buf[2 * i + 1] = HEX_CHARS[b[i] & 15];
                }
            }
            return global::java.lang.String.newhelper(buf);
        }

        /// <summary>
        /// The only constructor is private, so no instances can be created from outside the class;
        /// callers use the static methods.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MD5()
        {
            {
            }
        }
    }
}
