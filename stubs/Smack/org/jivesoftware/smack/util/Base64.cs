// Stand-in for Smack's org.jivesoftware.smack.util.Base64: bytes to Base64 text and back (the
// decoder skips whitespace and refuses text that is not Base64).
using System;

namespace org.jivesoftware.smack.util
{
	public class Base64 : java.lang.Object
	{
		public static string encodeBytes(byte[] source) => Convert.ToBase64String(source);

		public static byte[] decode(string s)
		{
			try
			{
				return Convert.FromBase64String(s);
			}
			catch (FormatException e)
			{
				throw new java.lang.IllegalArgumentException("Not Base64: " + e.Message);
			}
		}
	}
}
