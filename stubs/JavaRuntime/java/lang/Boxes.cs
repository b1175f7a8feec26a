// Stand-in for java.lang's boxed primitives (Number, Integer, Long, Double, Float, Short, Byte,
// Boolean, Character, Void). As in IKVM, a primitive held in an object slot is one of these;
// TYPE is the primitive's class. Boxing converts between them and .NET's boxed primitives at
// the reflection and proxy borders.
using System;
using System.Globalization;

namespace java.lang
{
	[Serializable]
	public abstract class Number : Object
	{
		public abstract int intValue();
		public abstract long longValue();
		public abstract double doubleValue();
		internal abstract object Value { get; }
		public override bool equals(object obj) => obj != null && obj.GetType() == GetType() && Value.Equals(((Number)obj).Value);
		public override int hashCode() => Value.GetHashCode();
		public override string toString() => Convert.ToString(Value, CultureInfo.InvariantCulture);
	}

	[Serializable]
	public sealed class Integer : Number
	{
		public static readonly Class TYPE = typeof(int);
		private readonly int value;
		public Integer(int value) { this.value = value; }
		/// <summary>
		/// Every call makes a new box, unlike Java, which hands out cached boxes for -128 to 127,
		/// so two small equal Integers are never the same object here.
		/// </summary>
		public static Integer valueOf(int i) => new Integer(i);
		public static Integer valueOf(string s) => new Integer(parseInt(s));
		public static int parseInt(string s) => (int)Boxing.ParseLong(s, int.MinValue, int.MaxValue);
		public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);
		public static string toHexString(int i) => ((uint)i).ToString("x");
		public override int intValue() => value;
		public override long longValue() => value;
		public override double doubleValue() => value;
		internal override object Value => value;
	}

	[Serializable]
	public sealed class Long : Number
	{
		public static readonly Class TYPE = typeof(long);
		private readonly long value;
		public Long(long value) { this.value = value; }
		public static Long valueOf(long l) => new Long(l);
		public static Long valueOf(string s) => new Long(parseLong(s));
		public static long parseLong(string s) => Boxing.ParseLong(s, long.MinValue, long.MaxValue);
		public static string toString(long l) => l.ToString(CultureInfo.InvariantCulture);
		public override int intValue() => (int)value;
		public override long longValue() => value;
		public override double doubleValue() => value;
		public override int hashCode() => (int)(value ^ (long)((ulong)value >> 32));
		internal override object Value => value;
	}

	[Serializable]
	public sealed class Double : Number
	{
		public static readonly Class TYPE = typeof(double);
		private readonly double value;
		public Double(double value) { this.value = value; }
		public static Double valueOf(double d) => new Double(d);
		public static Double valueOf(string s) => new Double(parseDouble(s));

		public static double parseDouble(string s)
		{
			if (s == null)
				throw new NullPointerException();
			if (double.TryParse(String.instancehelper_trim(s).TrimEnd('d', 'D', 'f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
				return d;
			throw new NumberFormatException("For input string: \"" + s + "\"");
		}

		/// <summary>Java's form: always a fraction part ("1.0"), "NaN", "Infinity".</summary>
		public static string toString(double d)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
			// "R" switches to exponent form only at large or tiny magnitudes and writes 1E+20,
			// while Java uses forms like 1.0E7 from 10^7 up and below 10^-3, so 1.0E7 prints here
			// as 10000000.0.
			string s = d.ToString("R", CultureInfo.InvariantCulture);
			return s.IndexOfAny(new[] { '.', 'E' }) < 0 ? s + ".0" : s;
		}

		/// <summary>
		/// C# leaves this cast unspecified for NaN and out-of-range values, while Java gives 0 for
		/// NaN and clamps to the int bounds.
		/// </summary>
		public override int intValue() => (int)value;
		public override long longValue() => (long)value;
		public override double doubleValue() => value;
		public override string toString() => toString(value);
		internal override object Value => value;
	}

	/// <summary>
	/// Float has no toString of its own here, so Number's Convert.ToString prints 1f as "1", where
	/// Java prints "1.0".
	/// </summary>
	[Serializable]
	public sealed class Float : Number
	{
		public static readonly Class TYPE = typeof(float);
		private readonly float value;
		public Float(float value) { this.value = value; }
		public static Float valueOf(float f) => new Float(f);
		public override int intValue() => (int)value;
		public override long longValue() => (long)value;
		public override double doubleValue() => value;
		internal override object Value => value;
	}

	[Serializable]
	public sealed class Short : Number
	{
		public static readonly Class TYPE = typeof(short);
		private readonly short value;
		public Short(short value) { this.value = value; }
		public static Short valueOf(short s) => new Short(s);
		public override int intValue() => value;
		public override long longValue() => value;
		public override double doubleValue() => value;
		internal override object Value => value;
	}

	[Serializable]
	public sealed class Byte : Number
	{
		public static readonly Class TYPE = typeof(byte);
		private readonly byte value;
		public Byte(byte value) { this.value = value; }
		public static Byte valueOf(byte b) => new Byte(b);
		public override int intValue() => (sbyte)value;
		public override long longValue() => (sbyte)value;
		public override double doubleValue() => (sbyte)value;
		/// <summary>
		/// Value stays the unsigned byte, so toString gives "255" for a box of 0xFF, where Java's
		/// Byte prints "-1".
		/// </summary>
		internal override object Value => value;
	}

	[Serializable]
	public sealed class Boolean : Object
	{
		public static readonly Class TYPE = typeof(bool);
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;
		public Boolean(bool value) { this.value = value; }
		public static Boolean valueOf(bool b) => b ? TRUE : FALSE;
		public static Boolean valueOf(string s) => valueOf(parseBoolean(s));
		public static bool parseBoolean(string s) => s != null && s.Equals("true", StringComparison.OrdinalIgnoreCase);
		public static string toString(bool b) => b ? "true" : "false";
		public bool booleanValue() => value;
		public override bool equals(object obj) => obj is Boolean b && b.value == value;
		public override int hashCode() => value ? 1231 : 1237;
		public override string toString() => toString(value);
	}

	[Serializable]
	public sealed class Character : Object
	{
		public static readonly Class TYPE = typeof(char);
		private readonly char value;
		public Character(char value) { this.value = value; }
		public static Character valueOf(char c) => new Character(c);
		public char charValue() => value;
		public override bool equals(object obj) => obj is Character c && c.value == value;
		public override int hashCode() => value;
		public override string toString() => value.ToString();
	}

	public sealed class Void : Object
	{
		public static readonly Class TYPE = typeof(void);
		private Void() { }
	}

	/// <summary>Converts between .NET boxed primitives and the Java boxes.</summary>
	internal static class Boxing
	{
		/// <summary>A .NET boxed primitive as its Java box; anything else unchanged.</summary>
		public static object ToJava(object value)
		{
			switch (value)
			{
				case int i: return Integer.valueOf(i);
				case long l: return Long.valueOf(l);
				case bool b: return Boolean.valueOf(b);
				case double d: return Double.valueOf(d);
				case float f: return Float.valueOf(f);
				case short s: return Short.valueOf(s);
				case byte b: return Byte.valueOf(b);
				case char c: return Character.valueOf(c);
				default: return value;
			}
		}

		/// <summary>A Java box as the .NET primitive the target type asks for.</summary>
		public static object ToNet(object value, System.Type target)
		{
			if (!target.IsPrimitive)
				return value;
			switch (value)
			{
				case null: throw new NullPointerException();
				case Number n: return Convert.ChangeType(n.Value, target, CultureInfo.InvariantCulture);
				case Boolean b: return b.booleanValue();
				case Character c: return c.charValue();
				default: return value;
			}
		}

		internal static long ParseLong(string s, long min, long max)
		{
			if (s != null && long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l) && l >= min && l <= max)
				return l;
			throw new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
		}
	}
}
