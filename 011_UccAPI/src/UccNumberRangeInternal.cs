/*
 * Describes one range of phone numbers, optionally with a single-character prefix, along with the
 * digit count that follows the prefix and whether the range is federation or local. The two
 * constructors differ only in whether a prefix is set, and every value stays fixed once
 * constructed.
 */
using NLog;

namespace UccAPI
{
    /// <summary>
    /// This internal class describes the range of a phone numbers within a country that belong to a local voip system or to the national telephone network (NTN).
    /// </summary>
    internal class UccNumberRangeInternal
    {
        private bool m_isFederation = false;
        private bool m_hasPrefix = false;
        /// <summary>
        /// Meaningful only when m_hasPrefix is true, since the prefixless constructor stores '\0'
        /// here.
        /// </summary>
        private char m_prefix;
        private int m_rangeStart = 0;
        private int m_rangeEnd = 0;
        private int m_digitsWithoutPrefix = 0;

        /// <summary>
        /// Stores rangeStart and rangeEnd exactly as given, without checking that start does not
        /// exceed end.
        /// </summary>
        internal UccNumberRangeInternal(char prefix, int rangeStart, int rangeEnd, int digitsWithoutPrefix, bool isFederation) {
            m_hasPrefix = true;
            m_prefix = prefix;
            m_rangeStart = rangeStart;
            m_rangeEnd = rangeEnd;
            m_digitsWithoutPrefix = digitsWithoutPrefix;
            m_isFederation = isFederation;
        }

        internal UccNumberRangeInternal(int rangeStart, int rangeEnd, int digitsWithoutPrefix, bool isFederation) {
            m_hasPrefix = false;
            m_prefix = '\0';
            m_rangeStart = rangeStart;
            m_rangeEnd = rangeEnd;
            m_digitsWithoutPrefix = digitsWithoutPrefix;
            m_isFederation = isFederation;
        }

        internal bool IsFederation { get { return m_isFederation; } }
        /// <summary>
        /// Always the negation of IsFederation, so each range is exactly one of the two kinds.
        /// </summary>
        internal bool IsLocal { get { return !m_isFederation; } }
        internal bool HasPrefix { get { return m_hasPrefix; } }
        internal int RangeStart { get { return m_rangeStart; } }
        internal int RangeEnd { get { return m_rangeEnd; } }
        internal int DigitsWithoutPrefix { get { return m_digitsWithoutPrefix; } }
    }
}
