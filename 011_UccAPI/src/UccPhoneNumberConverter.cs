/*
 * Classifies and rewrites telephone numbers for a phone system that has a public access prefix,
 * its own country and area code, internal extensions and service numbers. ParsePhoneNumber is the
 * core step: it strips formatting and peels off line-selection and private-call prefixes. It then
 * sorts what is left into a UccParsedNumberFormat, cutting off any access, international or
 * long-distance prefix it finds. ConvertPhoneNumber, CleanAndFixDialstring and NormalizeNumber
 * each parse once and then rebuild a string from that format and the configured codes. The static
 * country table is built by the first construction, and the CountryCode and LanguageCode setters
 * copy prefixes and emergency numbers from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NLog;

namespace UccAPI
{
  #region class UccPhoneNumberConverter
  /// <summary>
  /// Holds per-instance dialing settings (access prefix, area code, internal ranges, service
  /// numbers) on top of a country table shared by all instances. Load service numbers and internal
  /// ranges before parsing, since classification consults them on every call.
  /// </summary>
  public class UccPhoneNumberConverter
  {
    /// <summary>
    /// Each of these four patterns matches one character outside its allowed set, so Replace with
    /// an empty string keeps only allowed characters and IsMatch reports whether any other
    /// character is present. For example, NoDtmfDigits.Replace on "+49 (89) 12*#" yields
    /// "498912*#".
    /// </summary>
    internal static Regex NoDtmfDigitsAndBracketsAndPlus = new Regex(@"[^0-9\*\#\(\)\+]");
    internal static Regex NoDtmfDigitsAndBrackets = new Regex(@"[^0-9\*\#\(\)]");
    /// <summary>
    /// Used both to strip everything but 0-9 and, through IsMatch, to test whether a string holds
    /// any non-digit, which is how regex service numbers and DTMF codes are told apart from plain
    /// numbers.
    /// </summary>
    internal static Regex NoDigits = new Regex(@"[^0-9]");
    internal static Regex NoDtmfDigits = new Regex(@"[^0-9\*\#]");
    private static Logger m_logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Country table keyed by dialing code, filled by AddCountryInfo. When two entries share a
    /// code, the later one wins, so "7" ends up on the Russian Federation entry and "1" on the USA
    /// entry.
    /// </summary>
    private static Dictionary<string, UccCountryInfo> m_countryInfosByCountryCode = null;
    /// <summary>
    /// Country table keyed by the two-letter code passed to AddCountryInfo; the LanguageCode setter
    /// looks values up here.
    /// </summary>
    private static Dictionary<string, UccCountryInfo> m_countryInfosByLanguageCode = null;
    /// <summary>
    /// Doubles as the built-once flag: InitializeCountryInfos returns at once when this is already
    /// set.
    /// </summary>
    private static List<UccCountryInfo> m_countryInfos = null;
    /// <summary>
    /// Static, so it is shared across instances: a CountryCode or LanguageCode setter that finds a
    /// country replaces this set for every converter, and a fallback lookup leaves the previous set
    /// in place. It starts as 110, 112 and 911.
    /// </summary>
    private static HashSet<string> m_defaultEmergencyNumbers = null;
    private string m_publicAccessPrefix;
    private string m_internationalCallPrefix;
    /// <summary>
    /// Starts as the default zone's prefix, the one that goes with the "00" that an unknown
    /// language or country code sets, so a converter built with such a code has one.
    /// </summary>
    private string m_longDistanceCallPrefix = "0";
    private string m_countryCode;
    private string m_areaCode;
    private string m_languageCode;
    private int m_internalNumberLength;
    /// <summary>
    /// Exact-match service numbers, the entries of SetServiceNumbers that are all digits.
    /// </summary>
    private HashSet<string> m_serviceNumbersSet;
    /// <summary>
    /// Service numbers given as patterns; an entry counts as a pattern when it contains any
    /// non-digit.
    /// </summary>
    private List<Regex> m_serviceNumbersRegExList;
    /// <summary>
    /// Switches IsInternalNumber from the plain length rule to range matching; set by the first
    /// range added and reset by ClearInternalNumberRanges.
    /// </summary>
    private bool m_hasInternalNumberRanges;
    /// <summary>
    /// Ranges matched against a whole number with no prefix character, including the unprefixed
    /// copies of non-federation prefixed ranges.
    /// </summary>
    private List<UccNumberRangeInternal> m_internalNumberRangesNoPrefix;
    /// <summary>
    /// Prefixed ranges grouped by their one prefix character, so IsInternalNumber can look up
    /// candidates by a number's first digit.
    /// </summary>
    private MultiValueDictionary<char, UccNumberRangeInternal> m_prefix2InternalNumberRangesDictionary;
    /// <summary>
    /// Longest number, counting one extra character for prefixed ranges, that any range can match;
    /// longer numbers are rejected before any range is tried.
    /// </summary>
    private int m_maxInternalNumberLengthIncludingPrefix;

    public UccPhoneNumberConverter(string publicAccessPrefix, string areaCode, string languageCode, int internalNumberLength)
    {
      // Must run before the LanguageCode assignment below, because that setter reads the static
      // dictionaries this fills.
      InitializeCountryInfos();
      m_publicAccessPrefix = publicAccessPrefix;
      m_internalNumberLength = internalNumberLength;
      m_areaCode = areaCode;
      if (m_publicAccessPrefix == null)
      {
        m_publicAccessPrefix = string.Empty;
      }
      if (m_internalNumberLength < 0)
      {
        m_internalNumberLength = 0;
      }
      // Goes through the setter, which fills the international and long-distance prefixes, country
      // code and emergency numbers from the table. For an unknown code the country code stays
      // null, which string concatenation later treats as empty.
      LanguageCode = languageCode;
      m_serviceNumbersSet = new HashSet<string>();
      m_serviceNumbersRegExList = new List<Regex>();
      m_internalNumberRangesNoPrefix = new List<UccNumberRangeInternal>();
      m_prefix2InternalNumberRangesDictionary = new MultiValueDictionary<char, UccNumberRangeInternal>();
      // Off by default, so CleanAndFixDialstring writes external numbers with a leading "+" unless
      // a caller turns this on.
      NeedsPublicAccessCodeWorkaround = false;
    }

    public string PublicAccessPrefix
    { 
      get { return m_publicAccessPrefix; } 
      set { m_publicAccessPrefix = value; } 
    }

    public string AreaCode
    { 
      get { return m_areaCode; } 
      set { m_areaCode = value; } 
    }

    public string InternationalCallPrefix 
    { 
      get { return m_internationalCallPrefix; } 
      set { m_internationalCallPrefix = value; } 
    }

    public string LongDistanceCallPrefix 
    { 
      get { return m_longDistanceCallPrefix; } 
      set { m_longDistanceCallPrefix = value; } 
    }

    public int InternalNumberLength
    { 
      get { return m_internalNumberLength; } 
      set { m_internalNumberLength = value; } 
    }

    /// <summary>
    /// Returns a new list holding the shared UccCountryInfo objects, so callers can reorder or trim
    /// the list without touching the static table.
    /// </summary>
    public List<UccCountryInfo> CountryInfos
    {
      get { return new List<UccCountryInfo>(m_countryInfos); }
    }

    /// <summary>
    /// When set and an access prefix is configured, CleanAndFixDialstring spells out access prefix
    /// plus international prefix instead of "+".
    /// </summary>
    internal bool NeedsPublicAccessCodeWorkaround { get; set; }

    public string CountryCode
    {
      get { return m_countryCode; }
      set
      {
        // The setter expects a dialing code such as "49", not a two-letter code; null is stored as
        // empty.
        m_logger.Trace("{0}", value);
        m_countryCode = value;
        if (m_countryCode == null)
        {
          m_countryCode = string.Empty;
        }
        UccCountryInfo countryInfo = null;
        // Looks the code up in the by-dialing-code table; a miss leaves countryInfo null and takes
        // the fallback branch.
        m_countryInfosByCountryCode.TryGetValue(m_countryCode, out countryInfo);
        if (countryInfo != null)
        {
          // A found country overwrites the international and long-distance prefixes, the language
          // code and the shared emergency set together.
          m_internationalCallPrefix = countryInfo.InternationalCallPrefix;
          m_longDistanceCallPrefix = countryInfo.LongDistanceCallPrefix;
          m_languageCode = countryInfo.LanguageCode;
          m_defaultEmergencyNumbers = countryInfo.EmergencyNumbers;
          m_logger.Info("Country code: {0}. International call prefix: {1}. Long distance call prefix: {2}. Language code: {3}", m_countryCode, m_internationalCallPrefix, m_longDistanceCallPrefix, m_languageCode);
        }
        else
        {
          // Only the international prefix is reset here; the long-distance prefix, language code
          // and emergency set keep whatever they held before.
          m_internationalCallPrefix = "00";
          m_logger.Info("Fallback: Country code: {0}. International call prefix: {1}. Long distance call prefix: {2}. Language code: {3}", m_countryCode, m_internationalCallPrefix, m_longDistanceCallPrefix, m_languageCode);
        }
      }
    }

    public string LanguageCode
    { 
      // The setter mirrors CountryCode but looks up the two-letter table and copies the dialing
      // code into m_countryCode when it finds an entry.
      get { return m_languageCode; }
      set
      {
        m_logger.Trace("{0}", value);
        m_languageCode = value;
        if (m_languageCode == null)
        {
          m_languageCode = string.Empty;
        }
        UccCountryInfo countryInfo = null;
        // For example "DE" finds the entry added with country code "49", international prefix "00"
        // and long-distance prefix "0".
        m_countryInfosByLanguageCode.TryGetValue(m_languageCode, out countryInfo);
        if (countryInfo != null)
        {
          m_internationalCallPrefix = countryInfo.InternationalCallPrefix;
          m_longDistanceCallPrefix = countryInfo.LongDistanceCallPrefix;
          m_countryCode = countryInfo.CountryCode;
          m_defaultEmergencyNumbers = countryInfo.EmergencyNumbers;
          m_logger.Info("Country code: {0}. International call prefix: {1}. Long distance call prefix: {2}. Language code: {3}", m_countryCode, m_internationalCallPrefix, m_longDistanceCallPrefix, m_languageCode);
        }
        else
        {
          // As in CountryCode, a miss sets only the "00" international prefix; a country code from
          // an earlier lookup stays.
          m_internationalCallPrefix = "00";
          m_logger.Info("Fallback: Country code: {0}. International call prefix: {1}. Long distance call prefix: {2}. Language code: {3}", m_countryCode, m_internationalCallPrefix, m_longDistanceCallPrefix, m_languageCode);
        }
      }
    }

    /// <summary>
    /// Replaces the configured service numbers as a whole. Entries with any non-digit become
    /// regular expressions and pure-digit entries go into the exact set.
    /// </summary>
    internal void SetServiceNumbers(List<string> serviceNumbers)
    {
      HashSet<string> serviceNumbersSet = new HashSet<string>();
      List<Regex> serviceNumbersRegExList = new List<Regex>();
      foreach (string number in serviceNumbers)
      {
        // Any non-digit, such as "11[0-9]", makes the entry a pattern, while "116117" stays an
        // exact number.
        if (NoDigits.IsMatch(number))
        {
          serviceNumbersRegExList.Add(new Regex(number));
        }
        else
        {
          serviceNumbersSet.Add(number);
        }
      }
      // Both collections are swapped in only after the loop, so an invalid pattern that makes the
      // Regex constructor throw leaves the previous configuration in force.
      m_serviceNumbersRegExList = serviceNumbersRegExList;
      m_serviceNumbersSet = serviceNumbersSet;
    }

    /// <summary>
    /// Checks in order the current emergency set, the exact service numbers, then the patterns, and
    /// returns true on the first hit. Empty or null input is never a service number.
    /// </summary>
    internal bool IsServiceNumber(string number)
    {
      if (string.IsNullOrEmpty(number))
      {
        return false;
      }
      if (m_defaultEmergencyNumbers.Contains(number))
      {
        m_logger.Info("Is default emergency number: {0}", number);
        return true;
      }
      if (m_serviceNumbersSet.Contains(number))
      {
        m_logger.Info("Is service number: {0}", number);
        return true;
      }
      Match m;
      // Patterns run in the order they were given; the first full match wins.
      foreach (Regex regex in m_serviceNumbersRegExList)
      {
        m = regex.Match(number);
        // A match counts only if it spans the whole number. Regex.Match returns a failed match of
        // length 0 rather than null, so a miss never passes for a non-empty number. For example,
        // pattern "11[0-9]" on "1100" matches "110", length 3 against 4, so it is rejected.
        if (m != null && m.Length == number.Length)
        {
          m_logger.Info("Is service number: {0} by regex {1}", number, regex.ToString());
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Clears both range stores and the length cap, so IsInternalNumber falls back to the
    /// InternalNumberLength rule until new ranges are added.
    /// </summary>
    internal void ClearInternalNumberRanges()
    {
      m_internalNumberRangesNoPrefix.Clear();
      m_prefix2InternalNumberRangesDictionary.Clear();
      m_maxInternalNumberLengthIncludingPrefix = 0;
      m_hasInternalNumberRanges = false;
    }

    /// <summary>
    /// Parses a text range and stores it, logging and ignoring it when invalid. The range keeps the
    /// digit count of lastNumber. For example, prefix "7" with 100 to 299 stores a prefixed range
    /// for '7' and, when not federated, also an unprefixed 100 to 299; both count 3 digits.
    /// </summary>
    internal void AddInternalNumberRange(string prefix, string firstNumber, string lastNumber, bool isFederation)
    {
      m_logger.Info("Prefix: {0}. From: {1}. To: {2}. Is federation: {3}", prefix, firstNumber, lastNumber, isFederation);
      // A shorter last number is allowed, such as 100 to 99; only a longer first number is
      // refused.
      if (firstNumber.Length > lastNumber.Length)
      {
        m_logger.Error("Invalid number range: first number {0} longer than last number {1}", firstNumber, lastNumber);
        return;
      }
      if (firstNumber.Length == 0)
      {
        m_logger.Error("Invalid number range. First number is empty.");
        return;
      }
      if (lastNumber.Length == 0)
      {
        m_logger.Error("Invalid number range. Last number is empty.");
        return;
      }
      // Leading zeros are refused because int parsing would drop them and IsInternalNumber treats
      // a leading 0 as an external call.
      if (firstNumber[0] == '0')
      {
        m_logger.Error("Invalid number range. First number starts with zero: {0}", firstNumber);
        return;
      }
      if (lastNumber[0] == '0')
      {
        m_logger.Error("Invalid number range. Last number starts with zero: {0}", lastNumber);
        return;
      }
      // Only an empty or a single-character prefix can be stored, since prefixed ranges are keyed
      // by one char.
      if (prefix.Length > 1)
      {
        m_logger.Error("Unexpected prefix length: {0}", prefix);
        return;
      }

      int rangeStart = 0;
      int rangeEnd = 0;
      // The null char stands for "no prefix" in the private overload, so an empty prefix string
      // routes the range to the unprefixed list.
      char usePrefix = new char();
      bool hasPrefix = false;

      if (prefix.Length == 1)
      {
        usePrefix = prefix[0];
        hasPrefix = true;
      }

      // TryParse also fails on values beyond int range (more than ten digits) or on non-digit
      // text, and the range is then dropped.
      if (!int.TryParse(firstNumber, out rangeStart))
      {
        m_logger.Error("Could not parse {0} to int", firstNumber);
        return;
      }
      if (!int.TryParse(lastNumber, out rangeEnd))
      {
        m_logger.Error("Could not parse {0} to int", lastNumber);
        return;
      }

      AddInternalNumberRange(usePrefix, rangeStart, rangeEnd, lastNumber.Length, isFederation);

      // Federation ranges are stored only in the form given, so their numbers match only when
      // written with the prefix.
      if (!isFederation)
      {
        // Add range also for case where phone number is written without prefix directly following the public access code.
        if (hasPrefix)
        {
          AddInternalNumberRange((char)0, rangeStart, rangeEnd, lastNumber.Length, isFederation);
        }
      }
    }

    /// <summary>
    /// The prefix char 0 selects the unprefixed list. Prefixed ranges raise the length cap by one
    /// for the prefix digit; unprefixed ones by their digit count alone.
    /// </summary>
    private void AddInternalNumberRange(char prefix, int rangeStart, int rangeEnd, int countDigits, bool isFederation)
    {
      if (prefix != 0)
      {
        UccNumberRangeInternal rangeInternal = new UccNumberRangeInternal(prefix, rangeStart, rangeEnd, countDigits, isFederation);
        m_prefix2InternalNumberRangesDictionary.Add(prefix, rangeInternal);
        m_hasInternalNumberRanges = true;
        // With a 3-digit range behind prefix '7', numbers up to 4 characters, like "7150", can
        // still reach the range checks.
        if (countDigits + 1 > m_maxInternalNumberLengthIncludingPrefix)
        {
          m_maxInternalNumberLengthIncludingPrefix = (countDigits + 1);
        }
      }
      else
      {
        UccNumberRangeInternal rangeInternal = new UccNumberRangeInternal(rangeStart, rangeEnd, countDigits, isFederation);
        m_internalNumberRangesNoPrefix.Add(rangeInternal);
        m_hasInternalNumberRanges = true;
        if (countDigits > m_maxInternalNumberLengthIncludingPrefix)
        {
          m_maxInternalNumberLengthIncludingPrefix = countDigits;
        }
      }
    }

    /// <summary>
    /// Decides whether a digit-only number is an internal extension. Without ranges only its length
    /// counts; with ranges it must pass the length cap, must not be a service number when asked,
    /// and must fall into a prefixed or unprefixed range.
    /// </summary>
    internal bool IsInternalNumber(string number, bool considerServiceNumber)
    {
      if (string.IsNullOrEmpty(number))
      {
        return false;
      }
      // Any non-digit, including * and #, rules the number out.
      if (NoDigits.IsMatch(number))
      {
        return false;
      }

      int cDigits = number.Length;

      // With no ranges, every digit string of at most InternalNumberLength digits counts as
      // internal; with length 0 no non-empty number does.
      if (!m_hasInternalNumberRanges)
      {
        if (cDigits > m_internalNumberLength)
        {
          return false;
        }
        if (considerServiceNumber && IsServiceNumber(number))
        {
          return false;
        }
        return true;
      }

      // Checked before the service-number test so long external numbers skip those lookups.
      if (cDigits > m_maxInternalNumberLengthIncludingPrefix)
      {
        return false;
      }
      if (considerServiceNumber && IsServiceNumber(number))
      {
        return false;
      }

      char first = number[0];
      HashSet<UccNumberRangeInternal> rangeSet = null;

      // Prefix path: the first digit picks the ranges and the rest is compared by value. A second
      // digit of '0' is refused, which matches ranges never starting with zero. For example,
      // "7150" with '7' 100 to 299 gives rest 150, a match. The length of the rest is bounded only
      // by the overall cap.
      if (cDigits > 1 && m_prefix2InternalNumberRangesDictionary.TryGetValue(first, out rangeSet) && number[1] != '0')
      {
        int rest = 0;
        if (int.TryParse(number.Substring(1), out rest))
        {
          foreach (UccNumberRangeInternal number_range in rangeSet)
          {
            if (rest >= number_range.RangeStart && rest <= number_range.RangeEnd)
            {
              m_logger.Trace("Match internal number: {0}, prefix: {1}, range start: {2}, range end: {3}", number, first, number_range.RangeStart, number_range.RangeEnd);
              return true;
            }
          }
        }
      }
      // Reached when no prefixed range matched; a leading 0 means a national or international
      // call, so the unprefixed ranges are not tried.
      if (first == '0') // No internal number but national or internatinal call
      {
        return false;
      }

      int complete = 0;
      if (!int.TryParse(number, out complete))
      {
        return false;
      }

      foreach (UccNumberRangeInternal number_range in m_internalNumberRangesNoPrefix)
      {
        // The number needs no more digits than the range and a value inside it. For example, "150"
        // fits 100 to 299 with 3 digits, while "1500" fails on value.
        if (cDigits <= number_range.DigitsWithoutPrefix && complete >= number_range.RangeStart && complete <= number_range.RangeEnd)
        {
          m_logger.Trace("Match internal number: {0}, range start: {1}, range end: {2}", number, number_range.RangeStart, number_range.RangeEnd);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Convenience form that also excludes service numbers.
    /// </summary>
    internal bool IsInternalNumber(string number)
    {
      if (string.IsNullOrEmpty(number))
      {
        return false;
      }
      return IsInternalNumber(number, true);
    }

    /// <summary>
    /// Tells whether numbers from this source are expected to carry the access prefix. The listed
    /// sources return false; every other value returns true. Without an access prefix it is always
    /// false, which sends ParsePhoneNumber down its no-prefix branch.
    /// </summary>
    private bool ExternalNumberContainsPublicAccessPrefix(UccPhoneNumberSource numberSource) // Outbound
    {
      if (string.IsNullOrEmpty(m_publicAccessPrefix))
      {
        return false;
      }
      switch (numberSource)
      {
        case UccPhoneNumberSource.IsUciCallList:
        case UccPhoneNumberSource.IsFromTapi:
        case UccPhoneNumberSource.IsFromOffice:
        case UccPhoneNumberSource.IsFromAddressbook:
        case UccPhoneNumberSource.IsFromCRM:
        case UccPhoneNumberSource.IsFromUnknownSource:
          return false;
        default:
          return true;
      }
    }

    /// <summary>
    /// Produces three forms of one number from the parse result: as dialed without the access
    /// prefix, with the own country code turned back into a long-distance prefix, and canonical
    /// with "+". For example, with country "49", prefixes "00" and "0", "+49 89 1234" yields
    /// "0049891234", "0891234" and "+49891234".
    /// </summary>
    public void ConvertPhoneNumber(string phoneNumber, UccPhoneNumberSource phoneNumberSource,
      out string numberWithoutPublicAccessPrefix,out string numberWithoutOwnCountryCode, out string canonicalNumber)
    {
      bool countryCode;
      bool longDistanceCode;
      bool publicAccessPrefixFound;
      string number;
      string lineSelectionOrPrivateCallPrefix;
      UccParsedNumberFormat numberFormat = ParsePhoneNumber(phoneNumber, phoneNumberSource,
        out number, out lineSelectionOrPrivateCallPrefix,
        out countryCode, out longDistanceCode, out publicAccessPrefixFound);
      // Formats the switch does not list, such as DTMF codes, internal numbers, asterisk codes and
      // function keys, fall to default and return the parsed text unchanged in all three outputs.
      switch (numberFormat)
      {
        case UccParsedNumberFormat.IsCanonicalNumber:
        case UccParsedNumberFormat.IsInternationalNumber:
          numberWithoutPublicAccessPrefix = m_internationalCallPrefix + number;
          // The own code is matched as a plain leading string, so with country code "1" any
          // international number starting with 1 loses that digit.
          if (!string.IsNullOrEmpty(m_countryCode) && number.StartsWith(m_countryCode))
          {
            numberWithoutOwnCountryCode = m_longDistanceCallPrefix + number.Substring(m_countryCode.Length);
          }
          else
          {
            numberWithoutOwnCountryCode = m_internationalCallPrefix + number;
          }
          canonicalNumber = "+" + number;
          break;
        case UccParsedNumberFormat.IsNationalNumber:
          numberWithoutPublicAccessPrefix = m_longDistanceCallPrefix + number;
          numberWithoutOwnCountryCode = m_longDistanceCallPrefix + number;
          canonicalNumber = "+" + m_countryCode + number;
          break;
        // An MSN is a local number, so the area code is added for the long-distance and canonical
        // forms but not for the first output.
        case UccParsedNumberFormat.IsMsn:
          numberWithoutPublicAccessPrefix = number;
          numberWithoutOwnCountryCode = m_longDistanceCallPrefix + m_areaCode + number;
          canonicalNumber = "+" + m_countryCode + m_areaCode + number;
          break;
        case UccParsedNumberFormat.IsServiceNumber:
          numberWithoutPublicAccessPrefix = number;
          numberWithoutOwnCountryCode = number;
          canonicalNumber = number;
          break;
        case UccParsedNumberFormat.IsEmpty:
        case UccParsedNumberFormat.IsUnknown:
        default:
          numberWithoutPublicAccessPrefix = number;
          numberWithoutOwnCountryCode = number;
          canonicalNumber = number;
          break;
      }
    }

    /// <summary>
    /// Builds the string to dial, keeping any line-selection or private-call prefix in front.
    /// External numbers use either "+" or, with the workaround on, the access and international
    /// prefixes written out.
    /// </summary>
    public string CleanAndFixDialstring(string phoneNumber, UccPhoneNumberSource phoneNumberSource)
    {
      bool countryCode;
      bool longDistanceCode;
      bool publicAccessPrefixFound;
      string number;
      string lineSelectionOrPrivateCallPrefix;
      UccParsedNumberFormat numberFormat = ParsePhoneNumber(phoneNumber, phoneNumberSource,
        out number, out lineSelectionOrPrivateCallPrefix,
        out countryCode, out longDistanceCode, out publicAccessPrefixFound);

      string dialstring = string.Empty;

      // Workaround form, for example with access prefix "0", country "49" and prefixes "00" and
      // "0": national "89123" becomes "0" + "00" + "49" + "89123" = "0004989123".
      if (NeedsPublicAccessCodeWorkaround && !string.IsNullOrEmpty(m_publicAccessPrefix))
      {
        m_logger.Info("Use workaround for public access prefix");
        switch (numberFormat)
        {
          case UccParsedNumberFormat.IsServiceNumber:
            dialstring = lineSelectionOrPrivateCallPrefix + number;
            break;
          case UccParsedNumberFormat.IsEmpty:
            return string.Empty;
          case UccParsedNumberFormat.IsMsn:
            dialstring = lineSelectionOrPrivateCallPrefix + m_publicAccessPrefix + m_internationalCallPrefix + m_countryCode + m_areaCode + number;
            break;
          case UccParsedNumberFormat.IsNationalNumber:
            dialstring = lineSelectionOrPrivateCallPrefix + m_publicAccessPrefix + m_internationalCallPrefix + m_countryCode + number;
            break;
          case UccParsedNumberFormat.IsCanonicalNumber:
          case UccParsedNumberFormat.IsInternationalNumber:
            dialstring = lineSelectionOrPrivateCallPrefix + m_publicAccessPrefix + m_internationalCallPrefix + number;
            break;
          case UccParsedNumberFormat.IsUnknown:
            dialstring = lineSelectionOrPrivateCallPrefix + number;
            break;
          case UccParsedNumberFormat.IsDtmfCode:
          case UccParsedNumberFormat.IsInternalNumber:
            dialstring = lineSelectionOrPrivateCallPrefix + number;
            break;
          default:
            dialstring = number;
            break;
        }
        return dialstring;
      }

      // Normal form: the same national "89123" becomes "+4989123"; internal numbers and DTMF codes
      // keep only the parsed digits after the prefix.
      switch (numberFormat)
      {
        case UccParsedNumberFormat.IsServiceNumber: 
          dialstring = lineSelectionOrPrivateCallPrefix + number;
          break;
        case UccParsedNumberFormat.IsEmpty: 
          return string.Empty;
        case UccParsedNumberFormat.IsMsn: 
          dialstring = lineSelectionOrPrivateCallPrefix + "+" + m_countryCode + m_areaCode + number;
          break;
        case UccParsedNumberFormat.IsNationalNumber: 
          dialstring = lineSelectionOrPrivateCallPrefix + "+" + m_countryCode + number; 
          break;
        case UccParsedNumberFormat.IsCanonicalNumber:
        case UccParsedNumberFormat.IsInternationalNumber: 
          dialstring = lineSelectionOrPrivateCallPrefix + "+" + number; 
          break;
        case UccParsedNumberFormat.IsUnknown: 
          dialstring = lineSelectionOrPrivateCallPrefix + number; 
          break;
        case UccParsedNumberFormat.IsDtmfCode:
        case UccParsedNumberFormat.IsInternalNumber: 
          dialstring = lineSelectionOrPrivateCallPrefix + number; 
          break;
        default:
          dialstring = number;
          break;
      }
      return dialstring;
    }

    /// <summary>
    /// Same mapping as the normal branch of CleanAndFixDialstring but without the line-selection or
    /// private-call prefix, giving a "+" form for external numbers and the bare parsed text
    /// otherwise.
    /// </summary>
    public string NormalizeNumber(string phoneNumber, UccPhoneNumberSource phoneNumberSource)
    {
      bool countryCode;
      bool longDistanceCode;
      bool publicAccessPrefixFound;
      string number;
      string lineSelectionOrPrivateCallPrefix;
      UccParsedNumberFormat numberFormat = ParsePhoneNumber(phoneNumber, phoneNumberSource,
        out number, out lineSelectionOrPrivateCallPrefix,
        out countryCode, out longDistanceCode, out publicAccessPrefixFound);
      string aNumber = string.Empty;
      switch (numberFormat)
      {
        case UccParsedNumberFormat.IsServiceNumber:
          aNumber = number;
          break;
        case UccParsedNumberFormat.IsEmpty:
          return string.Empty;
        case UccParsedNumberFormat.IsMsn:
          aNumber = "+" + m_countryCode + m_areaCode + number;
          break;
        case UccParsedNumberFormat.IsNationalNumber:
          aNumber = "+" + m_countryCode + number;
          break;
        case UccParsedNumberFormat.IsCanonicalNumber:
        case UccParsedNumberFormat.IsInternationalNumber:
          aNumber = "+" + number;
          break;
        case UccParsedNumberFormat.IsUnknown:
          aNumber = number;
          break;
        case UccParsedNumberFormat.IsDtmfCode:
        case UccParsedNumberFormat.IsInternalNumber:
          aNumber = number;
          break;
        default:
          aNumber = number;
          break;
      }
      return aNumber;
    }

    /// <summary>
    /// Classifies a raw number and returns the cleaned remainder through cleanPhoneNumber. Steps
    /// run in a fixed order: service check, function key, trim, asterisk code, character filter,
    /// prefix peeling, service check again, "+" handling, final filter, and for numbers without
    /// "+", prefix-based classification. Every out value is set up front, so early returns leave
    /// the defaults.
    /// </summary>
    public UccParsedNumberFormat ParsePhoneNumber(string phoneNumber, UccPhoneNumberSource phoneNumberSource,
      out string cleanPhoneNumber, out string lineSelectionOrPrivateCallPrefix,
      out bool internationalCallPrefixFound, out bool longDistanceCallPrefixFound, out bool publicAccessPrefixFound)
    {
      UccParsedNumberFormat detectedNumberFormat = UccParsedNumberFormat.IsEmpty;
      cleanPhoneNumber = string.Empty;
      lineSelectionOrPrivateCallPrefix = string.Empty;
      internationalCallPrefixFound = false;
      longDistanceCallPrefixFound = false;
      publicAccessPrefixFound = false;

      // Decided once per call: true only when an access prefix is set and the source is not one of
      // the listed exceptions.
      bool commonPhoneNumberWithPublicAccessPrefix = ExternalNumberContainsPublicAccessPrefix(phoneNumberSource);
      // True for every source except IsFromUnknownSource; it enables function keys, asterisk
      // codes, the "*2" prefix and keeping * and # in the final filter.
      bool fromCyteRenUciServer = phoneNumberSource != UccPhoneNumberSource.IsFromUnknownSource;

      m_logger.Trace("({0})", phoneNumber);
      // Null or empty input returns IsEmpty with an empty cleanPhoneNumber.
      if (string.IsNullOrEmpty(phoneNumber))
      {
        return detectedNumberFormat;
      }
      cleanPhoneNumber = phoneNumber;
      // This first check uses the raw input so exact service numbers and patterns match before any
      // character is removed.
      if (this.IsServiceNumber(cleanPhoneNumber))
      {
        m_logger.Info("Detected service number {0}", cleanPhoneNumber);
        detectedNumberFormat = UccParsedNumberFormat.IsServiceNumber;
        return detectedNumberFormat;
      }

      if (fromCyteRenUciServer)
      {
        // An 'a' or 'e' followed only by digits is a function key. The test compares the rest with
        // the input's digits: "a12" gives "12" both ways and matches, while "a1-2" gives "1-2"
        // against "12" and does not. A lone "a" also matches, since both sides are empty. The
        // untrimmed input is returned.
        if (cleanPhoneNumber.StartsWith("a") || cleanPhoneNumber.StartsWith("e"))
        {
          string rest = cleanPhoneNumber.Substring(1);
          if (rest == NoDigits.Replace(cleanPhoneNumber, string.Empty))
          {
            m_logger.Trace("Function key code -> {0}", cleanPhoneNumber);
            detectedNumberFormat = UccParsedNumberFormat.IsFunctionKeyId;
            return detectedNumberFormat;
          }
        }
      }

      // Trimming comes after the function-key test, so a function key keeps surrounding spaces
      // while everything else loses them.
      cleanPhoneNumber = cleanPhoneNumber.Trim();
      if (string.IsNullOrEmpty(cleanPhoneNumber))
      {
        return detectedNumberFormat;
      }
      // A single leading '*' not followed by '*' or '2' marks an asterisk code, returned trimmed
      // without further cleaning. "**" and "*2" are left for the prefix loop below.
      if (fromCyteRenUciServer && cleanPhoneNumber.StartsWith("*") && !cleanPhoneNumber.StartsWith("**") && !cleanPhoneNumber.StartsWith("*2"))
      {
        m_logger.Trace("Keep asterisk code -> {0}", detectedNumberFormat);
        detectedNumberFormat = UccParsedNumberFormat.IsAsteriskCode;
        return detectedNumberFormat;
      }

      // Keeps digits, *, #, brackets and '+', so "+49 (0)89-1234" becomes "+49(0)891234".
      cleanPhoneNumber = NoDtmfDigitsAndBracketsAndPlus.Replace(cleanPhoneNumber, string.Empty);

      // Peels any number of line-selection ("**" digit "*") and private-call ("*2") prefixes and
      // joins them in order. For example, "**1**20891234" gives prefix "**1*", then "*2", leaving
      // "0891234" behind "**1**2".
      bool retry = false;
      do
      {
        retry = false;
        if (cleanPhoneNumber.StartsWith("**") && cleanPhoneNumber.Length >= 4 && cleanPhoneNumber[2] >= '0' && cleanPhoneNumber[2] <= '9' && cleanPhoneNumber[3] == '*')
        {
          lineSelectionOrPrivateCallPrefix += cleanPhoneNumber.Substring(0, 4);
          cleanPhoneNumber = cleanPhoneNumber.Substring(4);
          m_logger.Trace("Found line selection prefix {0}", lineSelectionOrPrivateCallPrefix);
          retry = true;
        }
        else if (fromCyteRenUciServer && cleanPhoneNumber.StartsWith("*2"))
        {
          // The private-call prefix is only taken from sources other than unknown, as with the
          // asterisk code above.
          lineSelectionOrPrivateCallPrefix += cleanPhoneNumber.Substring(0, 2);
          cleanPhoneNumber = cleanPhoneNumber.Substring(2);
          m_logger.Trace("Found private call prefix *2");
          retry = true;
        }
      } while (retry);

      // Checked again because the raw check could not see a service number behind stripped
      // characters or peeled prefixes.
      if (this.IsServiceNumber(cleanPhoneNumber))
      {
        m_logger.Info("Detected service number {0}", cleanPhoneNumber);
        detectedNumberFormat = UccParsedNumberFormat.IsServiceNumber;
        return detectedNumberFormat;
      }

      // A leading '+' makes the number canonical. The following digits are the full international
      // number, and no access or long-distance prefix is looked for.
      if (cleanPhoneNumber.StartsWith("+"))
      {
        m_logger.Trace("Found canonical number prefix");
        // Longer forms are tested first because "+00" is also a prefix of "+0011"; each branch
        // cuts only its own characters.
        if (cleanPhoneNumber.StartsWith("+0011"))
        {
          m_logger.Trace("Found obsolete +0011 in canonical number");
          cleanPhoneNumber = cleanPhoneNumber.Substring(5);
        } 
        else if (cleanPhoneNumber.StartsWith("+011"))
        {
          m_logger.Trace("Found obsolete +011 in canonical number");
          cleanPhoneNumber = cleanPhoneNumber.Substring(4);
        } 
        else if (cleanPhoneNumber.StartsWith("+010"))
        {
          m_logger.Trace("Found obsolete +010 in canonical number");
          cleanPhoneNumber = cleanPhoneNumber.Substring(4);
        } 
        else if (cleanPhoneNumber.StartsWith("+00"))
        {
          m_logger.Trace("Found obsolete +00 in canonical number");
          cleanPhoneNumber = cleanPhoneNumber.Substring(3);
        } 
        else
        {
          cleanPhoneNumber = cleanPhoneNumber.Substring(1);
        }
        detectedNumberFormat = UccParsedNumberFormat.IsCanonicalNumber;
        // Drops any '+' still inside the number but keeps brackets so the "(0" step below can find
        // them.
        cleanPhoneNumber = NoDtmfDigitsAndBrackets.Replace(cleanPhoneNumber, string.Empty);
        string pattern = "(0";
        int pos = cleanPhoneNumber.IndexOf(pattern);
        // Only an "(0" after the first character is removed, so a number that begins with it keeps
        // it. For example, "49(0)891234" becomes "49)891234", and the next filter removes the ')'
        // to give "49891234".
        if (pos > 0)
        {
          m_logger.Trace("Found obsolete (0 within number");
          cleanPhoneNumber = cleanPhoneNumber.Substring(0, pos) + cleanPhoneNumber.Substring(pos+pattern.Length);
        }
      }

      // Final filter: sources other than unknown keep * and # for DTMF use, while unknown sources
      // keep digits only; brackets go either way.
      if (fromCyteRenUciServer)
      {
        cleanPhoneNumber = NoDtmfDigits.Replace(cleanPhoneNumber, string.Empty);
      }
      else
      {
        cleanPhoneNumber = NoDigits.Replace(cleanPhoneNumber, string.Empty);
      }

      // Still IsEmpty here means no '+' was seen. Such numbers start as IsUnknown and are sorted
      // by their leading digits.
      if (detectedNumberFormat == UccParsedNumberFormat.IsEmpty) // No '+'
      {
        detectedNumberFormat = UccParsedNumberFormat.IsUnknown;

        // Numbers from sources expected to carry the access prefix are tested against it first, in
        // a fixed order. Access plus international prefix must come before access plus
        // long-distance because, with "00" and "0", the shorter form is also a prefix of the
        // longer. For example, with access "0": "0004989123" is international "4989123",
        // "00891234" is national "891234" and "0891234" is MSN "891234".
        if (commonPhoneNumberWithPublicAccessPrefix)
        {
          // The service test drops exactly one leading character from the number.
          if (cleanPhoneNumber.StartsWith(m_publicAccessPrefix) && IsServiceNumber(cleanPhoneNumber.Substring(1)))
          {
            cleanPhoneNumber = cleanPhoneNumber.Substring(1); // Remove public access prefix of Telekom service numbers
            m_logger.Info("Detected service number {0}", cleanPhoneNumber);
            detectedNumberFormat = UccParsedNumberFormat.IsServiceNumber;
          }
          else if (IsInternalNumber(cleanPhoneNumber, false))
          {
            // Internal numbers are recognised before prefixes are stripped, and the number is kept
            // whole.
            detectedNumberFormat = UccParsedNumberFormat.IsInternalNumber;
          }
          else if (cleanPhoneNumber.StartsWith(m_publicAccessPrefix + m_internationalCallPrefix))
          {
            publicAccessPrefixFound = true;
            internationalCallPrefixFound = true;
            detectedNumberFormat = UccParsedNumberFormat.IsInternationalNumber;
            cleanPhoneNumber = cleanPhoneNumber.Substring(m_publicAccessPrefix.Length + m_internationalCallPrefix.Length);
          }
          else if (cleanPhoneNumber.StartsWith(m_publicAccessPrefix + m_longDistanceCallPrefix))
          {
            publicAccessPrefixFound = true;
            longDistanceCallPrefixFound = true;
            detectedNumberFormat = UccParsedNumberFormat.IsNationalNumber;
            cleanPhoneNumber = cleanPhoneNumber.Substring(m_publicAccessPrefix.Length + m_longDistanceCallPrefix.Length);
          }
          else if (cleanPhoneNumber.StartsWith(m_publicAccessPrefix))
          {
            publicAccessPrefixFound = true;
            detectedNumberFormat = UccParsedNumberFormat.IsMsn;
            cleanPhoneNumber = cleanPhoneNumber.Substring(m_publicAccessPrefix.Length);
          }
          else if (NoDigits.IsMatch(cleanPhoneNumber))
          {
            detectedNumberFormat = UccParsedNumberFormat.IsDtmfCode;
          }
          else
          {
            detectedNumberFormat = UccParsedNumberFormat.IsInternalNumber;
          }
        }
        else
        {
          if (IsInternalNumber(cleanPhoneNumber, false))
          {
            detectedNumberFormat = UccParsedNumberFormat.IsInternalNumber;
          }
          else if (cleanPhoneNumber.StartsWith(m_internationalCallPrefix))
          {
            internationalCallPrefixFound = true;
            detectedNumberFormat = UccParsedNumberFormat.IsInternationalNumber;
            cleanPhoneNumber = cleanPhoneNumber.Substring(m_internationalCallPrefix.Length);
          }
          else if (cleanPhoneNumber.StartsWith(m_longDistanceCallPrefix))
          {
            longDistanceCallPrefixFound = true;
            detectedNumberFormat = UccParsedNumberFormat.IsNationalNumber;
            cleanPhoneNumber = cleanPhoneNumber.Substring(m_longDistanceCallPrefix.Length);
          }
          else if (NoDigits.IsMatch(cleanPhoneNumber))
          {
            detectedNumberFormat = UccParsedNumberFormat.IsDtmfCode;
          }
          else
          {
            // Without the access-prefix route, the order is internal, international,
            // long-distance, DTMF, then MSN. An empty long-distance prefix, as in zones 1, 6 and
            // 9, matches every number, so those remainders become national and the MSN branch is
            // never reached.
            detectedNumberFormat = UccParsedNumberFormat.IsMsn;
          }
        }
      }
      return detectedNumberFormat;
    }

    /// <summary>
    /// Builds the static country table once; later constructions return at the first check. The
    /// default emergency set is filled here too.
    /// </summary>
    private void InitializeCountryInfos()
    {
      if (m_countryInfos != null)
      {
        return;
      }

      m_defaultEmergencyNumbers = new HashSet<string>();
      m_defaultEmergencyNumbers.Add("110");
      m_defaultEmergencyNumbers.Add("112");
      m_defaultEmergencyNumbers.Add("911");

      m_countryInfosByCountryCode = new Dictionary<string, UccCountryInfo>();
      m_countryInfosByLanguageCode = new Dictionary<string, UccCountryInfo>();
      m_countryInfos = new List<UccCountryInfo>();

      // Each call passes name, two-letter code, dialing code and a zone number; AddCountryInfo
      // derives the prefixes and service numbers from these.
      AddCountryInfo("Afghanistan", "AF", "93", 9);
      AddCountryInfo("Albania", "AL", "355", 3);
      AddCountryInfo("Algeria", "DZ", "213", 2);
      AddCountryInfo("American Samoa", "AS", "684", 6);
      AddCountryInfo("Andorra", "AD", "376", 3);
      AddCountryInfo("Angola", "AO", "244", 2);
      AddCountryInfo("Anguilla", "AI", "1-264", 1);
      AddCountryInfo("Antarctica", "AQ", "672", 6);
      AddCountryInfo("Antigua and Barbuda", "AG", "1-268", 1);
      AddCountryInfo("Argentina", "AR", "54", 5);
      AddCountryInfo("Armenia", "AM", "374", 3);
      AddCountryInfo("Aruba", "AW", "297", 2);
      AddCountryInfo("Australia", "AU", "61", 6);
      AddCountryInfo("Austria", "AT", "43", 4);
      AddCountryInfo("Azerbaijan", "AZ", "994", 9);
      AddCountryInfo("Bahamas", "BS", "1-242", 1);
      AddCountryInfo("Bahrain", "BH", "973", 9);
      AddCountryInfo("Bangladesh", "BD", "880", 8);
      AddCountryInfo("Barbados", "BB", "1-246", 1);
      AddCountryInfo("Belarus", "BY", "375", 3);
      AddCountryInfo("Belgium", "BE", "32", 3);
      AddCountryInfo("Belize", "BZ", "501", 5);
      AddCountryInfo("Benin", "BJ", "229", 2);            
      AddCountryInfo("Bermuda", "BM", "1-441", 1);
      AddCountryInfo("Bhutan", "BT", "975", 9);
      AddCountryInfo("Bolivia", "BO", "591", 5);
      AddCountryInfo("Bosnia and Herzegowina", "BA", "387", 3);
      AddCountryInfo("Botswana", "BW", "267", 2);
      AddCountryInfo("Brazil", "BR", "55", 5);
      AddCountryInfo("British Indian Ocean Territory", "IO", "1-284", 1);
      AddCountryInfo("Brunei Darussalam", "BN", "673", 6);
      AddCountryInfo("Bulgaria", "BG", "359", 3);
      AddCountryInfo("Burkina Faso", "BF", "226", 2);
      AddCountryInfo("Burundi", "BI", "257", 2);
      AddCountryInfo("Cambodia", "KH", "855", 8);
      AddCountryInfo("Cameroon", "CM", "237", 2);
      AddCountryInfo("Canada", "CA", "1", 1);
      AddCountryInfo("Cape Verde", "CV", "238", 2);
      AddCountryInfo("Cayman Islands", "KY", "1-345", 1);
      AddCountryInfo("Central African Republic", "CF", "236", 2);
      AddCountryInfo("Chad", "TD", "235", 2);
      AddCountryInfo("Chile", "CL", "56", 5);
      AddCountryInfo("China", "CN", "86", 8);
      AddCountryInfo("Christmas Island", "CX", "61-89164", 6);
      AddCountryInfo("Cocos Islands", "CC", "61-89162", 6);
      AddCountryInfo("Colombia", "CO", "57", 5);
      AddCountryInfo("Comoros", "KM", "269", 2);
      AddCountryInfo("Congo", "CG", "242", 2);
      AddCountryInfo("Cook Islands", "CK", "682", 6);
      AddCountryInfo("Costa Rica", "CR", "506", 5);
      AddCountryInfo("Cote D'Ivoire", "CI", "225", 2);
      AddCountryInfo("Croatia", "HR", "385", 3);
      AddCountryInfo("Cuba", "CU", "53", 5);
      AddCountryInfo("Cyprus", "CY", "357", 3);
      AddCountryInfo("CzechRepublic", "CZ", "420", 4);
      AddCountryInfo("Denmark", "DK", "45", 4);
      AddCountryInfo("Djibouti", "DJ", "253", 2);
      AddCountryInfo("Dominica", "DM", "1-767", 1);
      AddCountryInfo("Dominican Republic", "DO", "1-809", 1);
      AddCountryInfo("East Timor", "TP", "670", 6);
      AddCountryInfo("Ecuador", "EC", "593", 5);
      AddCountryInfo("Egypt", "EG", "20", 2);
      AddCountryInfo("El Salvador", "SV", "503", 5);
      AddCountryInfo("Equatorial Guinea", "GQ", "240", 2);
      AddCountryInfo("Eritrea", "ER", "291", 2);
      AddCountryInfo("Spain", "ES", "34", 3);
      AddCountryInfo("Estonia", "EE", "372", 3);
      AddCountryInfo("Ethiopia", "ET", "251", 2);
      AddCountryInfo("Falkland Islands", "FK", "500", 5);
      AddCountryInfo("Faroe Islands", "FO", "298", 2);
      AddCountryInfo("Fiji", "FJ", "679", 6);
      AddCountryInfo("Finland", "FI", "358", 3);
      AddCountryInfo("France", "FR", "33", 3);
      AddCountryInfo("French Guiana", "GF", "594", 5);
      AddCountryInfo("French Polynesia", "PF", "689", 6);
      AddCountryInfo("Gabon", "GA", "241", 2);
      AddCountryInfo("Gambia", "GM", "220", 2);
      AddCountryInfo("Georgia", "GE", "995", 9);
      AddCountryInfo("Germany", "DE", "49", 4);
      AddCountryInfo("Ghana", "GH", "233", 2);
      AddCountryInfo("Gibraltar", "GI", "350", 3);
      AddCountryInfo("Greece", "GR", "30", 3);
      AddCountryInfo("Greenland", "GL", "299", 2);
      AddCountryInfo("Grenada", "GD", "1-473", 1);
      AddCountryInfo("Guadeloupe", "GP", "590", 5);
      AddCountryInfo("Guam", "GU", "1-671", 1);                  
      AddCountryInfo("Guatemala", "GT", "502", 5);
      AddCountryInfo("Guinea", "GN", "224", 2);
      AddCountryInfo("Guinea-Bissau", "GW", "245", 2);
      AddCountryInfo("Guyana", "GY", "592", 5);
      AddCountryInfo("Haiti", "HT", "509", 5);
      AddCountryInfo("Honduras", "HN", "504", 5);
      AddCountryInfo("HongKong", "HK", "852", 8);
      AddCountryInfo("Hungary", "HU", "36", 3);
      AddCountryInfo("Iceland", "IS", "354", 3);
      AddCountryInfo("India", "IN", "91", 9);
      AddCountryInfo("Indonesia", "ID", "62", 6);
      AddCountryInfo("Iran", "IR", "98", 9);
      AddCountryInfo("Iraq", "IQ", "964", 9);
      AddCountryInfo("Ireland", "IE", "353", 3);
      AddCountryInfo("Israel", "IL", "972", 9);
      AddCountryInfo("Italy", "IT", "39", 3);
      AddCountryInfo("Jamaica", "JM", "1-876", 1);
      AddCountryInfo("Japan", "JP", "81", 8);
      AddCountryInfo("Jordan", "JO", "962", 9);
      AddCountryInfo("Kazakhstan", "KZ", "7", 7);
      AddCountryInfo("Kenya", "KE", "254", 2);
      AddCountryInfo("Kiribati", "KI", "686", 6);
      AddCountryInfo("Korea (North)", "KP", "850", 8);
      AddCountryInfo("Korea (South)", "KR", "82", 8);
      AddCountryInfo("Kuwait", "KW", "965", 9);
      AddCountryInfo("Kyrgyzstan", "KG", "996", 9);
      AddCountryInfo("Latvia", "LV", "371", 3);
      AddCountryInfo("Lebanon", "LB", "961", 9);
      AddCountryInfo("Lesotho", "LS", "266", 2);
      AddCountryInfo("Liberia", "LR", "231", 2);
      AddCountryInfo("Liechtenstein", "LI", "423", 4);
      AddCountryInfo("Lithuania", "LT", "370", 3);
      AddCountryInfo("Luxembourg", "LU", "352", 3);
      AddCountryInfo("Macau", "MO", "853", 8);
      AddCountryInfo("Macedonia", "MK", "389", 3);
      AddCountryInfo("Madagascar", "MG", "261", 2);
      AddCountryInfo("Malawi", "MW", "265", 2);
      AddCountryInfo("Malaysia", "MY", "60", 6);
      AddCountryInfo("Maldives", "MV", "960", 9);
      AddCountryInfo("Mali", "ML", "223", 2);
      AddCountryInfo("Malta", "MT", "356", 3);
      AddCountryInfo("Marshall Islands", "MH", "692", 6);
      AddCountryInfo("Martinique", "MQ", "596", 5);
      AddCountryInfo("Mauritania", "MR", "222", 2);
      AddCountryInfo("Mauritius", "MU", "230", 2);
      AddCountryInfo("Mayotte", "YT", "269", 2);
      AddCountryInfo("Mexico", "MX", "52", 5);
      AddCountryInfo("Micronesia", "FM", "691", 6);
      AddCountryInfo("Moldova", "MD", "373", 3);
      AddCountryInfo("Monaco", "MC", "377", 3);
      AddCountryInfo("Mongolia", "MN", "976", 9);
      AddCountryInfo("Montserrat", "MS", "1-664", 1);
      AddCountryInfo("Morocco", "MA", "212", 2);
      AddCountryInfo("Mozambique", "MZ", "258", 2);
      AddCountryInfo("Myanmar", "MM", "95", 9);
      AddCountryInfo("Namibia", "NA", "264", 2);
      AddCountryInfo("Nauru", "NR", "674", 6);
      AddCountryInfo("Nepal", "NP", "977", 9);
      AddCountryInfo("Netherlands", "NL", "31", 3);
      AddCountryInfo("Netherlands Antilles", "AN", "599", 5);
      AddCountryInfo("New Zeland", "NZ", "64", 6);
      AddCountryInfo("Nicaragua", "NI", "505", 5);
      AddCountryInfo("Niger", "NE", "227", 2);
      AddCountryInfo("Nigeria", "NG", "234", 2);
      AddCountryInfo("Niue", "NU", "683", 6);
      AddCountryInfo("Norfolk Island", "NF", "672", 6);
      AddCountryInfo("Northern Mariana Islands", "MP", "1-670", 1);
      AddCountryInfo("Norway", "NO", "47", 4);
      AddCountryInfo("Oman", "OM", "968", 9);
      AddCountryInfo("Pakistan", "PK", "92", 9);
      AddCountryInfo("Palau", "PW", "680", 6);
      AddCountryInfo("Panama", "PA", "507", 5);
      AddCountryInfo("Papua New Guinea", "PG", "675", 6);
      AddCountryInfo("Paraguay", "PY", "595", 5);
      AddCountryInfo("Peru", "PE", "51", 5);
      AddCountryInfo("Philippines", "PH", "63", 6);
      AddCountryInfo("Poland", "PL", "48", 4);
      AddCountryInfo("Portugal", "PT", "351", 3);
      AddCountryInfo("Puerto Rico", "PR", "1-787", 1);
      AddCountryInfo("Qatar", "QA", "974", 9);
      AddCountryInfo("Reunion", "RE", "262", 2);
      AddCountryInfo("Romania", "RO", "40", 4);
      AddCountryInfo("Russian Federation", "RU", "7", 7);
      AddCountryInfo("Rwanda", "RW", "250", 2);
      AddCountryInfo("Saint Kitts and Nevis", "KN", "1-869", 1);
      AddCountryInfo("Saint Lucia", "LC", "1-758", 1);
      AddCountryInfo("San Marino", "SM", "378", 3);
      AddCountryInfo("Sao Tome and Principe", "ST", "239", 2);
      AddCountryInfo("Saudi Arabia", "SA", "966", 9);
      AddCountryInfo("Senegal", "SN", "221", 2);
      AddCountryInfo("Seychelles", "SC", "248", 2);
      AddCountryInfo("Sierra Leone", "SL", "232", 2);
      AddCountryInfo("Singapore", "SG", "65", 6);
      AddCountryInfo("SlovakRepublic", "SK", "421", 4);
      AddCountryInfo("Slovenia", "SI", "386", 3);
      AddCountryInfo("Solomon Islands", "SB", "677", 6);
      AddCountryInfo("Somalia", "SO", "252", 2);
      AddCountryInfo("South Africa", "ZA", "27", 2);
      AddCountryInfo("Sri Lanka", "LK", "94", 9);
      AddCountryInfo("Sudan", "SD", "249", 2);
      AddCountryInfo("Suriname", "SR", "597", 5);
      AddCountryInfo("Swaziland", "SZ", "268", 2);
      AddCountryInfo("Sweden", "SE", "46", 4);
      AddCountryInfo("Switzerland", "CH", "41", 4);
      AddCountryInfo("Syrian Arab Republic", "SY", "963", 9);
      AddCountryInfo("Taiwan", "TW", "886", 8);
      AddCountryInfo("Tajikistan", "TJ", "992", 9);
      AddCountryInfo("Tanzania", "TZ", "255", 2);
      AddCountryInfo("Thailand", "TH", "66", 6);
      AddCountryInfo("Togo", "TG", "228", 2);
      AddCountryInfo("Tokelau", "TK", "690", 6);
      AddCountryInfo("Tonga", "TO", "676", 6);
      AddCountryInfo("Trinidad and Tobago", "TT", "1-868", 1);
      AddCountryInfo("Tunisia", "TN", "216", 2);
      AddCountryInfo("Turkey", "TR", "90", 9);
      AddCountryInfo("Turkmenistan", "TM", "993", 9);
      AddCountryInfo("Turks and Caicos Islands", "TC", "1-649", 1);
      AddCountryInfo("Tuvalu", "TV", "688", 6);
      AddCountryInfo("Uganda", "UG", "256", 2);
      AddCountryInfo("Ukraine", "UA", "380", 3);
      AddCountryInfo("United Arab Emirates", "AE", "971", 9);
      AddCountryInfo("UnitedKingdom", "UK", "44", 4);
      AddCountryInfo("Uruguay", "UY", "598", 5);
      AddCountryInfo("USA", "US", "1", 1);
      AddCountryInfo("Uzbekistan", "UZ", "998", 9);
      AddCountryInfo("Vanuatu", "VU", "678", 6);
      AddCountryInfo("Venezuela", "VE", "58", 5);
      AddCountryInfo("Viet Nam", "VN", "84", 8);
      AddCountryInfo("Western Sahara", "EH", "685", 6);
      AddCountryInfo("Yemen", "YE", "967", 9);
      AddCountryInfo("Zambia", "ZM", "260", 2);
      AddCountryInfo("Zimbabwe", "ZW", "263", 2);
    }

    /// <summary>
    /// Turns one table row into a UccCountryInfo. The zone picks international and long-distance
    /// prefixes and a base emergency number, the parsed dialing code adds country-specific numbers,
    /// and the entry is stored in the list and both dictionaries.
    /// </summary>
    private void AddCountryInfo(string countryName, string languageCode, string countryCode, int zone)
    {
      string intlCallPrefix = string.Empty;
      string longDistCallPrefix = string.Empty;
      HashSet<string> serviceNumbers = new HashSet<string>();

      // Zone 1 uses "011" with no long-distance prefix, zone 6 "0011" and zone 9 "010", both also
      // without one. Zones 2, 3, 4, 5, 7, 8 and any other value use "00" and "0".
      switch (zone)
      {
        case 1: // north and central america
          intlCallPrefix = "011";
          longDistCallPrefix = string.Empty;
          // Codes like "1-264" are cut to "1", so all these rows share dialing code "1" and the
          // later row replaces the earlier in the by-code table.
          if (countryCode.StartsWith("1-"))
          {
            countryCode = "1";
          }
          serviceNumbers.Add("911");
          break;
        case 6: // asia, oceania
          intlCallPrefix = "0011";
          longDistCallPrefix = string.Empty;
          // "61-89164" and "61-89162" become "61" the same way; the Cocos Islands row is added
          // last and holds "61" in the by-code table, with the same prefixes as Australia.
          if (countryCode.StartsWith("61-"))
          {
            countryCode = "61";
          }
          serviceNumbers.Add("000");
          break;
        case 9: // asia
          intlCallPrefix = "010";
          longDistCallPrefix = string.Empty;
          break;
        case 2: // africa
        case 4: // europe
        case 5: // south america
        case 7: // russia & central asia
        case 8: // east asia
        default: // rest of world
          intlCallPrefix = "00";
          longDistCallPrefix = "0";
          serviceNumbers.Add("112");
          break;
      }
      int ccInt = 0;
      // A code that does not parse leaves ccInt at 0, matching no case below, so the row keeps
      // only its zone's base number.
      int.TryParse(countryCode, out ccInt);
      switch (ccInt)
      {
        case 7: // Russland
          serviceNumbers.Add("101");
          serviceNumbers.Add("102");
          serviceNumbers.Add("103");
          break;
        case 30: // Griechenland
          serviceNumbers.Add("100");
          serviceNumbers.Add("166");
          serviceNumbers.Add("199");
          break;
        case 32: // Belgien
          serviceNumbers.Add("100");
          serviceNumbers.Add("101");
          break;
        case 33: // Frankreich
          serviceNumbers.Add("15");
          serviceNumbers.Add("17");
          serviceNumbers.Add("18");
          break;
        case 34: // Spanien
          serviceNumbers.Add("061");
          serviceNumbers.Add("080");
          serviceNumbers.Add("091");
          serviceNumbers.Add("092");
          break;
        case 39: // Italien
          serviceNumbers.Add("113");
          serviceNumbers.Add("115");
          serviceNumbers.Add("118");
          break;
        case 41: // Schweiz
          serviceNumbers.Add("117");
          serviceNumbers.Add("118");
          serviceNumbers.Add("144");
          break;
        case 43: // Oesterreich
          serviceNumbers.Add("133");
          serviceNumbers.Add("122");
          serviceNumbers.Add("144");
          break;
        case 44: // Grossbitannien
          serviceNumbers.Add("999");
          break;
        case 47: // Norwegen
          serviceNumbers.Add("110");
          serviceNumbers.Add("113");
          break;
        case 48: // Polen
          serviceNumbers.Add("997");
          serviceNumbers.Add("998");
          serviceNumbers.Add("999");
          break;
        case 49: // Deutschland
          serviceNumbers.Add("110");
          break;
        case 55: // Brasilien
          serviceNumbers.Add("190");
          serviceNumbers.Add("192");
          serviceNumbers.Add("193");
          serviceNumbers.Add("911");
          break;
        case 64: // Neuseeland
          serviceNumbers.Add("111");
          break;
        case 65: // Singapore
          serviceNumbers.Add("995");
          serviceNumbers.Add("999");
          break;
        case 86: // China
          serviceNumbers.Add("110");
          serviceNumbers.Add("119");
          serviceNumbers.Add("120");
          break;
        case 81: // Japan
          serviceNumbers.Add("110");
          serviceNumbers.Add("119");
          break;
        case 90: // Tuerkei
          serviceNumbers.Add("110");
          serviceNumbers.Add("155");
          break;
        case 91: // Indien
          serviceNumbers.Add("101");
          serviceNumbers.Add("102");
          serviceNumbers.Add("103");
          serviceNumbers.Add("108");
          break;
        case 352: // Luxemburg
          serviceNumbers.Add("113");
          break;
        case 353: // Irland
          serviceNumbers.Add("999");
          break;
        case 962: // Jordanien
          serviceNumbers.Add("112");
          serviceNumbers.Add("911");
          break;
        case 971: // Vereinigten Arabischen Emirate
          serviceNumbers.Add("997");
          serviceNumbers.Add("998");
          serviceNumbers.Add("999");
          break;
        case 972: // Israel
          serviceNumbers.Add("100");
          serviceNumbers.Add("101");
          serviceNumbers.Add("102");
          break;
        case 423: // Liechtenstein
          serviceNumbers.Add("117");
          serviceNumbers.Add("118");
          serviceNumbers.Add("144");
          break;
      }
      UccCountryInfo info = new UccCountryInfo(countryCode, intlCallPrefix, longDistCallPrefix, countryName, languageCode, serviceNumbers);
      m_countryInfos.Add(info);
      // Indexer assignment, so a repeated key overwrites silently; the list still keeps every row.
      m_countryInfosByCountryCode[countryCode] = info;
      m_countryInfosByLanguageCode[languageCode] = info;
    }
  }
  #endregion
}
