/*
 * Finds phone numbers in free text, such as an email body. It splits the text into lines and
 * searches each line, starting again after each match. Unique trimmed matches go into the caller's
 * set and list until foundCount reaches maxCount. Because the count and the collections belong to
 * the caller, results add up across calls, and numbers already in the set are skipped.
 */
namespace OutlookConnector.Helper; 

using System;
using System.Collections.Generic;
using System.Linq;
using OutlookConnector.Infrastructure.Extensions;
using System.Text.RegularExpressions;

/// <summary>
/// The email parser.
/// </summary>
public static class EmailParser
{
    #region Static & Constants

    /// <summary>
    /// Filter1, Filter2 and Min6Num serve as cheap prefilters for a line and as a final check on
    /// each candidate. Min6Num needs at least six digits, each optionally followed by spaces or
    /// hyphens.
    /// </summary>
    private static readonly Regex Filter1 = new Regex(@"^((\+|00)[^0][0-9\(\)\-]{1,}[\+0-9\(\)\-\/\s]{1,}|([\d]{1}(\s|\-){0,}){6,})");
    private static readonly Regex Filter2 = new Regex(@"((\s|[^\d])(\+|0)[^0][\+0-9\(\)\-]{1,}[\+0-9\(\)\-\/\s]{1,}|([\d]{1}(\s|\-){0,}){6,})");
    private static readonly Regex Min6Num = new Regex(@"([\d]{1}(\s|\-){0,}){6,}");

    private static readonly Regex GermanNumber = new Regex(@"((\+|00)\s*49)(\s*|\-)(\([0-9]{1,}\)|[0-9]{2,})\s*(\s*|\-)[0-9\-\/\s]{1,}($|\d(?=[^\w]))");
    private static readonly Regex GenericNumber = new Regex(@"((\+|00)\s*\d{1,2})\s*(\([0-9]{1,}\)|[0-9]{2,})\s*(\s*|\-)[0-9\-\/\s]{1,}($|\d(?=[^\w]))");
    private static readonly Regex LocalGermanNumber = new Regex(@"0[0-9]{2,}\s*[0-9\-\/\s]{5,}($|\d(?=[^\w]))");
    private static readonly Regex Start = new Regex(@"([\s\(:\.])$");

    /// <summary>
    /// All three patterns run on each line and the earliest accepted match wins. On an equal index,
    /// the pattern listed first here wins, because OrderBy keeps the original order.
    /// </summary>
    private static readonly Regex[] PhoneNumberRegexes = { GermanNumber, GenericNumber, LocalGermanNumber };

    #endregion

    #region Static Methods

    /// <summary>
    /// Extracts up to maxCount unique phone numbers and saves them to the resultList, counts them via foundCount.
    /// </summary>
    public static void GetPhoneNumbers(string text, int maxCount, ref int foundCount, HashSet<string> uniqueNumbers, List<string> resultList)
    {
        text = text ?? "";
        string[] lines = null;

        // Workaround to avoid stackoverflow on large emails
        if (text.Length < 40000)
        {
            // Short texts are searched in full, one line at a time, stopping as soon as the limit
            // is reached.
            lines = text.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                GetPhoneNumbersInternal(line, maxCount, ref foundCount, uniqueNumbers, resultList);
                if (foundCount >= maxCount)
                {
                    return;
                }
            }
        }
        else
        {
            // Parse the first and last 40k chars
            var beginning = text.Substring(0, 40000);
            // The newline keeps the head and the tail from joining into one line.
            beginning += Environment.NewLine;
            // The tail starts at 40000 or later, so it never overlaps the head. With a length of
            // 100000, the tail is characters 60000 to 99999. With a length of 50000, endIndex
            // would be 10000 and is raised to 40000, so the tail is characters 40000 to 49999.
            var endIndex = text.Length - 40000;
            if (endIndex < 40000)
            {
                endIndex = 40000;
            }
            beginning += text.Substring(endIndex);
            lines = beginning.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                GetPhoneNumbersInternal(line, maxCount, ref foundCount, uniqueNumbers, resultList);
                if (foundCount >= maxCount)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Finds the first acceptable number in the line, records it if it is new, then recurses on the
    /// text after it. The recursion depth grows with the number of matches in one line.
    /// </summary>
    private static void GetPhoneNumbersInternal(string line, int maxCount, ref int foundCount, HashSet<string> uniqueNumbers, List<string> resultList)
    {
        // Lines of seven characters or fewer cannot hold a number and are skipped.
        if (line == null || line.Length <= 7)
        {
            return;
        }

        // This reads as (neither Filter1 nor Filter2 matches) OR Min6Num does not match; either
        // case rejects the whole line.
        if (!Filter1.IsMatch(line) && !Filter2.IsMatch(line) || !Min6Num.IsMatch(line))
        {
            return;
        }

        // A match counts only if the text before it is empty or ends in whitespace, '(', ':' or
        // '.'. Among those matches, the one that starts earliest is used.
        var match = PhoneNumberRegexes.Select(regex => regex.Match(line)).Where(m => m.Success).Where(m => Lookahead(line.Substring(0, m.Index))).OrderBy(m => m.Index).FirstOrDefault();

        if (match == null)
        {
            return;
        }

        var trimmedValue = match.Value.Trim();

        // A duplicate or a candidate that fails the final checks is not counted, but the search
        // still goes on after it.
        if (Filter1.IsMatch(trimmedValue) || Filter2.IsMatch(trimmedValue))
        {
            if (Min6Num.IsMatch(trimmedValue) && !uniqueNumbers.Contains(trimmedValue))
            {
                uniqueNumbers.Add(trimmedValue);
                resultList.Add(trimmedValue);
                foundCount++;
                if (foundCount >= maxCount)
                {
                    return;
                }
            }
        }

        // Searching resumes after the whole match, whether or not it was recorded.
        var rest = line.Substring(match.Index + match.Length);
        GetPhoneNumbersInternal(rest, maxCount, ref foundCount, uniqueNumbers, resultList);
    }

    private static bool Lookahead(string text)
    {
        return text.IsNullOrEmpty() || Start.IsMatch(text);
    }

    #endregion
}
