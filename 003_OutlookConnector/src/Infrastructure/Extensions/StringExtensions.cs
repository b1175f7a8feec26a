using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookConnector.Infrastructure.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Return an empty <see cref="string" /> instead of null
        /// </summary>
        public static string StringOrEmpty(this string text)
        {
            // Whitespace-only input also maps to empty, so callers never receive "   " back;
            // non-blank text is returned unchanged, including leading or trailing spaces.
            if (!string.IsNullOrWhiteSpace(text))
                return text;
            return string.Empty;
        }

        /// <summary>
        /// Indicates whether a specified string is null, empty, or consists only of white-space characters
        /// </summary>
        public static bool IsNullOrWhitespace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Indicates whether the specified string is null or an System.String.Empty string
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static bool IsNotNullOrWhitespace(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        public static bool IsNotNullOrEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null, but throws FormatException for non-numeric text and
        /// OverflowException outside the Int32 range.
        /// </summary>
        public static int ToInt(this string text)
        {
            return Convert.ToInt32(text);
        }

        public static long ToLong(this string text)
        {
            return Convert.ToInt64(text);
        }

        /// <summary>
        /// Null entries in values are joined as empty strings; an empty sequence gives an empty
        /// string.
        /// </summary>
        public static string JoinAsString(this IEnumerable<string> values, string separator = ", ")
        {
            return string.Join(separator, values);
        }
    }
}
