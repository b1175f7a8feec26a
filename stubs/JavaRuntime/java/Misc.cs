// Stand-in for the few java.net and java.text members the converted code calls:
// URLConnection.guessContentTypeFromName (MIME type by file extension), InetAddress (an address of
// this machine), SimpleDateFormat (the
// fixed patterns used for XML-RPC dates, local time as in Java) and ParseException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace java.net
{
	public abstract class URLConnection : java.lang.Object
	{
		private static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ ".txt", "text/plain" }, { ".htm", "text/html" }, { ".html", "text/html" }, { ".xml", "application/xml" },
			{ ".gif", "image/gif" }, { ".jpg", "image/jpeg" }, { ".jpeg", "image/jpeg" }, { ".png", "image/png" },
			{ ".tif", "image/tiff" }, { ".tiff", "image/tiff" }, { ".pdf", "application/pdf" }, { ".zip", "application/zip" },
			{ ".wav", "audio/x-wav" }, { ".au", "audio/basic" },
		};

		/// <summary>The MIME type for the file name's extension, null when unknown.</summary>
		public static string guessContentTypeFromName(string fname)
		{
			string ext = fname == null ? null : Path.GetExtension(fname);
			return ext != null && types.TryGetValue(ext, out string type) ? type : null;
		}
	}
}

namespace java.net
{
	public class InetAddress : java.lang.Object
	{
		private readonly System.Net.IPAddress address;

		public InetAddress(System.Net.IPAddress address) { this.address = address; }

		/// <summary>The first address that this machine's host name resolves to.</summary>
		public static InetAddress getLocalHost()
		{
			try { return new InetAddress(System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName())[0]); }
			catch (System.Exception e) { throw new java.io.IOException(e.Message, e); }
		}

		public virtual string getHostAddress() => address.ToString();
		public System.Net.IPAddress ToIPAddress() => address;
	}
}

namespace java.text
{
	[Serializable]
	public class ParseException : java.lang.Exception
	{
		public ParseException(string s, int errorOffset) : base(s) { }
	}

	public abstract class DateFormat : java.lang.Object
	{
		public abstract string format(java.util.Date date);
		public abstract java.util.Date parse(string source);
	}

	/// <summary>Java date patterns made of y, M, d, H, m, s, S and quoted literals, in local time.</summary>
	public class SimpleDateFormat : DateFormat
	{
		private readonly string netPattern;

		public SimpleDateFormat(string pattern)
		{
			netPattern = pattern.Replace("'", "\"").Replace("S", "f");
		}

		public override string format(java.util.Date date) => date.ToDateTime().ToLocalTime().ToString(netPattern, CultureInfo.InvariantCulture);

		public override java.util.Date parse(string source)
		{
			if (DateTime.TryParseExact(source, netPattern, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime d))
				return java.util.Date.FromDateTime(d);
			throw new ParseException("Unparseable date: \"" + source + "\"", 0);
		}
	}
}
