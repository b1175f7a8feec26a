// Stand-in for Microsoft.Office.Interop.Outlook (see Application.cs): the DASL filters that
// AdvancedSearch takes and the filters of Items.Find, as far as the add-in writes them: "property"
// LIKE 'text%', "property" = 'text', "property" IS NULL ([Property] in a Find filter), joined with
// AND, OR, NOT and parentheses. A property that was never set counts as NULL.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    internal class DaslFilter
    {
        private readonly List<string> tokens = new List<string>();
        private int position;

        private DaslFilter(string filter)
        {
            var i = 0;
            while (i < filter.Length)
            {
                var c = filter[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '(' || c == ')' || c == '=') { tokens.Add(c.ToString()); i++; continue; }
                if (c == '[')
                {
                    var end = filter.IndexOf(']', i);
                    if (end < 0)
                        throw new ArgumentException("Unterminated property name in filter: " + filter);
                    tokens.Add("\"" + filter.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                if (c == '"' || c == '\'')
                {
                    var text = new StringBuilder().Append(c);
                    i++;
                    while (i < filter.Length)
                    {
                        if (filter[i] == c && i + 1 < filter.Length && filter[i + 1] == c) { text.Append(c); i += 2; continue; }
                        if (filter[i] == c) break;
                        text.Append(filter[i++]);
                    }
                    if (i >= filter.Length)
                        throw new ArgumentException("Unterminated string in filter: " + filter);
                    i++;
                    tokens.Add(text.ToString());
                    continue;
                }
                var start = i;
                while (i < filter.Length && !char.IsWhiteSpace(filter[i]) && "()=\"'".IndexOf(filter[i]) < 0) i++;
                tokens.Add(filter.Substring(start, i - start));
            }
        }

        /// <summary>Returns the test of an item, given the item's property values by name.</summary>
        public static Func<Func<string, string>, bool> Parse(string filter)
        {
            // A filter with Outlook's @SQL= prefix, which Items.Find takes for DASL, is not
            // understood here: the prefix is read as a property name, and the quoted property
            // after it is refused as a literal.
            var parser = new DaslFilter(filter);
            var test = parser.Or();
            if (parser.position != parser.tokens.Count)
                throw new ArgumentException("Unexpected '" + parser.tokens[parser.position] + "' in filter: " + filter);
            return test;
        }

        private Func<Func<string, string>, bool> Or()
        {
            var left = And();
            while (Accept("OR"))
            {
                var l = left; var r = And();
                left = p => l(p) || r(p);
            }
            return left;
        }

        private Func<Func<string, string>, bool> And()
        {
            var left = Unary();
            while (Accept("AND"))
            {
                var l = left; var r = Unary();
                left = p => l(p) && r(p);
            }
            return left;
        }

        private Func<Func<string, string>, bool> Unary()
        {
            if (Accept("NOT"))
            {
                var inner = Unary();
                return p => !inner(p);
            }
            if (Accept("("))
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            var property = Next().TrimStart('"');
            if (Accept("IS"))
            {
                Expect("NULL");
                return p => string.IsNullOrEmpty(p(property));
            }
            if (Accept("LIKE"))
            {
                var like = new Regex("^" + Regex.Escape(Literal()).Replace("%", ".*") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return p => { var v = p(property); return v != null && like.IsMatch(v); };
            }
            // Only LIKE, = and IS NULL are known here: the <>, <, >, <= and >= comparisons and the
            // ci_startswith and ci_phrasematch keywords that Outlook's filters also take end in an
            // ArgumentException at this Expect.
            Expect("=");
            var value = Literal();
            return p => string.Equals(p(property), value, StringComparison.OrdinalIgnoreCase);
        }

        private string Literal()
        {
            var token = Next();
            if (!token.StartsWith("'"))
                throw new ArgumentException("A string was expected, not " + token);
            return token.Substring(1);
        }

        private string Next()
        {
            if (position >= tokens.Count)
                throw new ArgumentException("The filter ends too early");
            return tokens[position++];
        }

        private bool Accept(string token)
        {
            if (position < tokens.Count && string.Equals(tokens[position], token, StringComparison.OrdinalIgnoreCase))
            {
                position++;
                return true;
            }
            return false;
        }

        private void Expect(string token)
        {
            if (!Accept(token))
                throw new ArgumentException("'" + token + "' was expected in the filter");
        }
    }
}
