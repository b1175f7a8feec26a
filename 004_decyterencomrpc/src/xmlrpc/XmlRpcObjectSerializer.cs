/*
 * Turns Java values into XML-RPC <value> fragments returned as strings. The public
 * serialize(object) picks a private or typed overload by the value's runtime type. The list and
 * map overloads call serialize(object) again for each element, so nested collections become nested
 * arrays and structs. Strings, map keys, formatted dates and Base64 text go through
 * StringEscapeUtils.escapeXml. Numbers and booleans are written as they are. Null and unsupported
 * types end in IllegalArgumentException.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc
{
	[Implements(new string[] { })]
	[SourceFile("XmlRpcObjectSerializer.java")]
	public class XmlRpcObjectSerializer : java.lang.Object
	{
		// Formats with second precision and no milliseconds or zone offset, in the formatter's
		// default time zone. A fresh SimpleDateFormat is made on every call.
		[LineNumberTable(new byte[] { 121, 107 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string serializeDate(java.util.Date date)
		{
			java.text.SimpleDateFormat simpleDateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd'T'HH:mm:ss");
			return ((java.text.DateFormat)simpleDateFormat).format(date);
		}

		// Writes one <array> whose <data> holds each element in iterator order. An empty list
		// gives an empty <data></data>. One unsupported element aborts the whole call with its
		// IllegalArgumentException.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<+Ljava/lang/Object;>;)Ljava/lang/String;")]
		[LineNumberTable(new byte[] { 160, 73, 102, 108, 150, 143, 140 })]
		private static string serialize(java.util.List list)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><array><data>");
			java.util.Iterator iterator = list.iterator();
			while (true)
			{
				if (!iterator.hasNext())
					break;
				object item = iterator.next();
				stringBuilder.append(serialize(item));
			}
			stringBuilder.append("</data></array></value>");
			return stringBuilder.toString();
		}

		// Writes one <member> per entry, in the map's entrySet iteration order. Each value goes
		// back through serialize(object).
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/Map<+Ljava/lang/Object;+Ljava/lang/Object;>;)Ljava/lang/String;")]
		[LineNumberTable(new byte[] { 160, 86, 102, 108, 159, 4, 108, 108, 119, 108, 114, 145, 140 })]
		private static string serialize(java.util.Map map)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><struct>");
			java.util.Iterator iterator = map.entrySet().iterator();
			while (true)
			{
				if (!iterator.hasNext())
					break;
				java.util.Map.Entry entry = (java.util.Map.Entry)iterator.next();
				stringBuilder.append("<member>");
				stringBuilder.append("<name>");
				// The key's toString() is escaped and used as the name, so an Integer key 7
				// becomes <name>7</name>.
				stringBuilder.append(org.apache.commons.lang.StringEscapeUtils.escapeXml(java.lang.Object.instancehelper_toString(entry.getKey())));
				stringBuilder.append("</name>");
				stringBuilder.append(serialize(entry.getValue()));
				stringBuilder.append("</member>");
			}
			stringBuilder.append("</struct></value>");
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[] { 110, 135, 102, 108, 109, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string serialize(java.util.Date date)
		{
			string string_ = serializeDate(date);
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><dateTime.iso8601>");
			stringBuilder.append(org.apache.commons.lang.StringEscapeUtils.escapeXml(string_));
			stringBuilder.append("</dateTime.iso8601></value>");
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[] { 100, 102, 108, 109, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string serialize(string @string)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><string>");
			stringBuilder.append(org.apache.commons.lang.StringEscapeUtils.escapeXml(@string));
			stringBuilder.append("</string></value>");
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[] { 63, 102, 108, 109, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string serialize(int i)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><int>");
			stringBuilder.append(java.lang.String.valueOf(i));
			stringBuilder.append("</int></value>");
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[] { 159, 112, 162, 102, 108, 131, 206, 140, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string serialize(bool b)
		{
			// Written as 1 or 0, the XML-RPC boolean form.
			int b2 = b ? 1 : 0;
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><boolean>");
			if (b2 != 0)
			{
				stringBuilder.append("1");
			}
			else
			{
				stringBuilder.append("0");
			}
			stringBuilder.append("</boolean></value>");
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[] { 90, 102, 108, 110, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string serialize(double d)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><double>");
			// Uses Java's own double text, so 2.5 gives 2.5 and 1e10 gives 1.0E10.
			stringBuilder.append(java.lang.String.valueOf(d));
			stringBuilder.append("</double></value>");
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[] { 127, 102, 108, 114, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string serialize(byte[] bytes)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<value><base64>");
			// The bytes are Base64-encoded first, and that text is then escaped.
			stringBuilder.append(org.apache.commons.lang.StringEscapeUtils.escapeXml(org.jivesoftware.smack.util.Base64.encodeBytes(bytes)));
			stringBuilder.append("</base64></value>");
			return stringBuilder.toString();
		}

		// Dispatch checks run in a fixed order and match only List, Map, Date, string, Integer,
		// Boolean, Double and byte[]. Long, Float, Short and any other type fall through to the
		// error, for example a message starting with Long.
		[Throws(new string[] { "java.lang.IllegalArgumentException" })]
		[LineNumberTable(new byte[] { 17, 136, 142, 136, 142, 136, 142, 136, 142, 136, 147, 136, 147, 136, 147, 136, 179, 131, 208 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string serialize(object o)
		{
			if (o is java.util.List)
			{
				return serialize((java.util.List)o);
			}
			if (o is java.util.Map)
			{
				return serialize((java.util.Map)o);
			}
			if (o is java.util.Date)
			{
				return serialize((java.util.Date)o);
			}
			if (o is string)
			{
				return serialize((string)o);
			}
			if (o is java.lang.Integer)
			{
				return serialize(((java.lang.Integer)o).intValue());
			}
			if (o is java.lang.Boolean)
			{
				return serialize(((java.lang.Boolean)o).booleanValue());
			}
			if (o is java.lang.Double)
			{
				return serialize(((java.lang.Double)o).doubleValue());
			}
			if (o is byte[])
			{
				return serialize((byte[])(object)(byte[])o);
			}
			// Reached only after every type test fails, because an is-test is false for null.
			if (o == null)
			{
				string message = "null cannot be a parameter for xml-rpc yet!";
				
				throw new java.lang.IllegalArgumentException(message);
			}
			string message2 = new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(o).getSimpleName()).append(" is not supportet by XML-RPC. Maybe you forgot to activate value translation?").toString();
			
			throw new java.lang.IllegalArgumentException(message2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(38)]
		public XmlRpcObjectSerializer()
		{
		}
	}
}
