// Stand-in for java.lang.Object, java.lang.String's static helpers, StringBuilder and the small
// java.lang interfaces. Object maps Java's equals/hashCode/toString onto .NET's Equals/GetHashCode/
// ToString so Java objects behave the same in .NET collections; the static instancehelper_* calls
// are what IKVM emits for these methods on any object (strings and exceptions included).
using System.Runtime.CompilerServices;
using System.Threading;

namespace java.lang
{
	public class Object
	{
		public virtual bool equals(object obj) => ReferenceEquals(this, obj);
		public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
		public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());
		public Class getClass() => Class.forType(GetType());
		/// <summary>
		/// Every object is copied member by member here. Java's Object.clone throws
		/// CloneNotSupportedException when the class does not implement Cloneable.
		/// </summary>
		protected virtual object clone() => MemberwiseClone();
		protected virtual void finalize() { }

		public override bool Equals(object obj) => equals(obj);
		public override int GetHashCode() => hashCode();
		public override string ToString() => toString();

		public static Class instancehelper_getClass(object obj) => Class.forType(obj.GetType());
		public static bool instancehelper_equals(object obj, object other) => obj.Equals(other);
		public static int instancehelper_hashCode(object obj) => obj is string s ? String.instancehelper_hashCode(s) : obj.GetHashCode();
		public static string instancehelper_toString(object obj) => obj is bool b ? (b ? "true" : "false") : obj is System.Exception e ? Throwable.instancehelper_toString(e) : obj.ToString();
		public static void instancehelper_notifyAll(object obj) => Monitor.PulseAll(obj);
		public static void instancehelper_wait(object obj) => instancehelper_wait(obj, 0);

		public static void instancehelper_wait(object obj, long timeout)
		{
			if (timeout < 0)
				throw new IllegalArgumentException("timeout value is negative");
			try
			{
				// Timeouts above int.MaxValue milliseconds (about 24.8 days) are cut to that
				// length, whereas Java accepts any long. Waiting without holding the monitor
				// throws .NET's SynchronizationLockException rather than Java's
				// IllegalMonitorStateException.
				Monitor.Wait(obj, timeout == 0 ? Timeout.Infinite : (int)System.Math.Min(timeout, int.MaxValue));
			}
			catch (ThreadInterruptedException)
			{
				throw new InterruptedException();
			}
		}
	}

	/// <summary>java.lang.String is System.String (String.class is string's class); these are its
	/// Java methods as static helpers.</summary>
	public sealed class String
	{
		private String() { }

		public static bool instancehelper_equals(string s, object other) => other is string o && string.Equals(s, o);
		public static bool instancehelper_equalsIgnoreCase(string s, string other) => other != null && string.Equals(s, other, System.StringComparison.OrdinalIgnoreCase);

		public static int instancehelper_hashCode(string s)
		{
			int h = 0;
			foreach (char c in s)
				h = 31 * h + c;
			return h;
		}

		public static string instancehelper_trim(string s) => s.Trim(TrimChars);
		/// <summary>
		/// Out-of-range indices throw .NET's ArgumentOutOfRangeException from Substring, where
		/// Java's substring throws StringIndexOutOfBoundsException. The two-argument overload below
		/// behaves the same way.
		/// </summary>
		public static string instancehelper_substring(string s, int begin) => s.Substring(begin);
		public static string instancehelper_substring(string s, int begin, int end) => s.Substring(begin, end - begin);
		public static int instancehelper_indexOf(string s, string str) => s.IndexOf(str, System.StringComparison.Ordinal);
		public static int instancehelper_length(string s) => s.Length;
		public static bool instancehelper_isEmpty(string s) => s.Length == 0;
		public static string instancehelper_concat(string s, string str) => s + (str ?? throw new NullPointerException());
		public static char[] instancehelper_toCharArray(string s) => s.ToCharArray();
		public static string newhelper(char[] value) => new string(value);

		/// <summary>The platform default charset, UTF-8.</summary>
		public static byte[] instancehelper_getBytes(string s) => System.Text.Encoding.UTF8.GetBytes(s);
		public static byte[] instancehelper_getBytes(string s, string charsetName) => System.Text.Encoding.GetEncoding(charsetName).GetBytes(s);

		/// <summary>Whether the whole string matches the (Java) regular expression.</summary>
		public static bool instancehelper_matches(string s, string regex) => System.Text.RegularExpressions.Regex.IsMatch(s, "\\A(?:" + regex + ")\\z");

		public static string valueOf(object obj) => obj == null ? "null" : Object.instancehelper_toString(obj);
		public static string valueOf(int i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture);
		public static string valueOf(long l) => l.ToString(System.Globalization.CultureInfo.InvariantCulture);
		public static string valueOf(bool b) => b ? "true" : "false";

		/// <summary>Java's trim drops every char up to ' '.</summary>
		internal static readonly char[] TrimChars = BuildTrimChars();

		static char[] BuildTrimChars()
		{
			var chars = new char[33];
			for (int i = 0; i <= 32; i++)
				chars[i] = (char)i;
			return chars;
		}
	}

	public interface Runnable
	{
		void run();
	}

	public sealed class StringBuilder : Object
	{
		private readonly System.Text.StringBuilder sb;

		public StringBuilder() { sb = new System.Text.StringBuilder(); }
		public StringBuilder(int capacity) { sb = new System.Text.StringBuilder(capacity); }
		public StringBuilder(string str) { sb = new System.Text.StringBuilder(str); }

		public StringBuilder append(string str) { sb.Append(str ?? "null"); return this; }
		public StringBuilder append(object obj) { sb.Append(String.valueOf(obj)); return this; }
		public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
		public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
		public StringBuilder append(bool b) { sb.Append(String.valueOf(b)); return this; }
		public StringBuilder append(char c) { sb.Append(c); return this; }
		public StringBuilder append(double d) { sb.Append(Double.toString(d)); return this; }
		public override string toString() => sb.ToString();
	}
}
