// Stand-in for java.util.Properties: a map of string keys and values read from a properties file
// (ISO-8859-1; "key=value", "key:value" or "key value" lines, '#'/'!' comments, '\' line
// continuations and escapes such as \t, \n, \uXXXX).
using System.Text;

namespace java.util
{
	[System.Serializable]
	public class Properties : HashMap
	{
		public void load(java.io.InputStream inStream)
		{
			var bytes = new System.Collections.Generic.List<byte>();
			var buffer = new byte[4096];
			for (int n; (n = inStream.read(buffer)) > 0;)
				bytes.AddRange(System.Linq.Enumerable.Take(buffer, n));
			string text = Encoding.GetEncoding("ISO-8859-1").GetString(bytes.ToArray());
			string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!')
					continue;
				while (EndsWithContinuation(line) && i + 1 < lines.Length)
					line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
				int sep = 0;
				while (sep < line.Length && "=: \t\f".IndexOf(line[sep]) < 0)
					sep += line[sep] == '\\' ? 2 : 1;
				string key = line.Substring(0, System.Math.Min(sep, line.Length));
				string rest = sep < line.Length ? line.Substring(sep).TrimStart(' ', '\t', '\f') : "";
				if (rest.Length > 0 && (rest[0] == '=' || rest[0] == ':'))
					rest = rest.Substring(1).TrimStart(' ', '\t', '\f');
				put(Unescape(key), Unescape(rest));
			}
		}

		private static bool EndsWithContinuation(string line)
		{
			int slashes = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
				slashes++;
			return slashes % 2 == 1;
		}

		private static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 == s.Length)
				{
					sb.Append(c);
					continue;
				}
				c = s[++i];
				switch (c)
				{
					case 't': sb.Append('\t'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 'f': sb.Append('\f'); break;
					// With fewer than four characters after 'u', the 'u' is kept as a plain
					// letter, and non-hex digits throw FormatException; Java throws
					// IllegalArgumentException in both cases.
					case 'u' when i + 4 < s.Length:
						sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16));
						i += 4;
						break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
	}
}
