/*
 * A UciException subtype for refused access, so any catch of UciException also catches it. It adds
 * no fields, and its constructors only pass the message and cause up.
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
	public class UciIllegalAccessException : UciException
	{
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[]
		{
			159,
			161,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciIllegalAccessException()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			172,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciIllegalAccessException(string message) : base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			185,
			106
		})]
		public UciIllegalAccessException(string message, Exception cause) : base(message, cause)
		{
		}

		/// <summary>
		/// Lets .NET serialization rebuild the exception; HideFromJava keeps this constructor out
		/// of the Java view of the class.
		/// </summary>
		[HideFromJava]
		protected UciIllegalAccessException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
