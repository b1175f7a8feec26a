/*
 * Checked base exception of the UCI API. The request interfaces name it in their Throws lists, and
 * UciIllegalAccessException derives from it.
 */
using de.cyteren.integration.uci.java.v30.exceptions;
using ikvm.@internal;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v30.exceptions
{
	[Serializable]
	public class UciException : global::java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[]
		{
			159,
			161,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciException()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			172,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciException(string message) : base(message)
		{
		}

		/// <summary>
		/// The message and cause are passed unchanged to the base exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			185,
			106
		})]
		public UciException(string message, Exception cause) : base(message, cause)
		{
		}

		/// <summary>
		/// Serialization constructor for .NET, hidden from Java code; it lets the exception be
		/// rebuilt from SerializationInfo.
		/// </summary>
		[HideFromJava]
		protected UciException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
