/*
 * Computes an MD5 digest of a string and returns it as lowercase hexadecimal text. toMd5Digest
 * hashes the string's bytes through the Java MessageDigest API, and toHexStr maps each resulting
 * byte to two characters from HEX_CHARS, which the static constructor fills before any call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using java.security;

namespace de.cyteren.integration.uci.v22.client.utils
{
	public class MD5 : global::java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static char[] HEX_CHARS;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 175, 107, 141, 156, 130 })]
		public static string toMd5Digest(string input)
		{
			try
			{
				MessageDigest messageDigest = global::java.security.MessageDigest.getInstance("MD5");
				// getBytes with no charset uses the platform default encoding, so non-ASCII input
				// can hash differently on different machines.
				byte[] input2 = messageDigest.digest(global::java.lang.String.instancehelper_getBytes(input));
				return toHexStr(input2);
			}
			catch (NoSuchAlgorithmException e)
			{
				throw new global::java.lang.IllegalStateException("Mesage Digest MD5 is not present", e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 190, 106, 135, 118, 243, 61, 230, 69 })]
		private static string toHexStr(byte[] b)
		{
			char[] array = new char[2 * b.Length];
			for (int i = 0; i < b.Length; i++)
			{
				// Example: byte 0xA7 gives high nibble 10, which is 'a', and low nibble 7, which
				// is '7'.
				array[2 * i] = HEX_CHARS[(b[i] & 0xF0) >> 4];
				array[2 * i + 1] = HEX_CHARS[b[i] & 0xF];
			}
			return global::java.lang.String.newhelper(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 160, 136 })]
		private MD5()
		{
		}

		[LineNumberTable(44)]
		static MD5()
		{
			HEX_CHARS = global::java.lang.String.instancehelper_toCharArray("0123456789abcdef");
		}
	}
}
