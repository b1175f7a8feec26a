// Stand-in for IKVM's ikvm.lang and ikvm.extensions: Java's String methods as .NET extension
// methods on string (IKVM's extension methods), and the Internal marker of ikvm.lang.
using System;

namespace ikvm.lang
{
	/// <summary>Marks a member IKVM compiled as internal.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class InternalAttribute : Attribute
	{
	}
}

namespace ikvm.extensions
{
	public static class StringExtensions
	{
		public static bool equals(this string s, object other) => java.lang.String.instancehelper_equals(s, other);
		public static bool equalsIgnoreCase(this string s, string other) => java.lang.String.instancehelper_equalsIgnoreCase(s, other);
		public static string trim(this string s) => java.lang.String.instancehelper_trim(s);
	}
}
