// Stand-in for the commons-lang 2 members the converted code calls: Validate (throws
// IllegalArgumentException with the given message), StringUtils and StringEscapeUtils.escapeXml.
using System.Collections;
using System.Text;

namespace org.apache.commons.lang
{
	public static class Validate
	{
		public static void notNull(object obj, string message)
		{
			if (obj == null)
				throw new java.lang.IllegalArgumentException(message);
		}

		public static void notNull(object obj) => notNull(obj, "The validated object is null");

		public static void isTrue(bool expression, string message)
		{
			if (!expression)
				throw new java.lang.IllegalArgumentException(message);
		}

		public static void isTrue(bool expression) => isTrue(expression, "The validated expression is false");

		/// <summary>Refuses null or empty strings, arrays and collections.</summary>
		public static void notEmpty(object obj, string message)
		{
			bool empty = obj == null || (obj is string s && s.Length == 0) || (obj is ICollection c && c.Count == 0)
				|| (obj is java.util.Collection jc && jc.isEmpty()) || (obj is java.util.Map m && m.isEmpty());
			if (empty)
				throw new java.lang.IllegalArgumentException(message);
		}
	}

	public static class StringUtils
	{
		public static bool isEmpty(string str) => str == null || str.Length == 0;
		public static bool isNotEmpty(string str) => !isEmpty(str);
		/// <summary>
		/// Trim removes every char.IsWhiteSpace character, including the no-break space.
		/// commons-lang tests Java's Character.isWhitespace, which is false for the no-break space,
		/// so a string of only no-break spaces is blank here but not there.
		/// </summary>
		public static bool isBlank(string str) => str == null || str.Trim().Length == 0;
		public static bool isNotBlank(string str) => !isBlank(str);
		public static string trimToEmpty(string str) => str == null ? "" : java.lang.String.instancehelper_trim(str);
	}

	public static class StringEscapeUtils
	{
		/// <summary>Escapes the five XML entities; characters above 0x7f as numeric references.</summary>
		public static string escapeXml(string str)
		{
			if (str == null)
				return null;
			var sb = new StringBuilder(str.Length);
			foreach (char c in str)
			{
				switch (c)
				{
					case '&': sb.Append("&amp;"); break;
					case '<': sb.Append("&lt;"); break;
					case '>': sb.Append("&gt;"); break;
					case '"': sb.Append("&quot;"); break;
					case '\'': sb.Append("&apos;"); break;
					default:
						if (c > 0x7f) sb.Append("&#").Append((int)c).Append(';');
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
	}
}
