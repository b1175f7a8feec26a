/*
 * Marker subclass of UciException for bad arguments. It holds no extra state, and each constructor
 * hands its message and cause unchanged to UciException. Callers distinguish it only by type, and
 * a handler for UciException catches it as well.
 */
using de.cyteren.integration.uci.java.v22.exceptions;
using ikvm.@internal;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v22.exceptions
{
	[Serializable]
	public class UciIllegalArgumentException : UciException
	{
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[]
		{
			159,
			160,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciIllegalArgumentException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			171,
			105
		})]
		public UciIllegalArgumentException(string message) : base(message)
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			184,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciIllegalArgumentException(string message, Exception cause) : base(message, cause)
		{
		}

		/// <summary>
		/// .NET serialization uses this to rebuild an instance; all restoring is left to the base
		/// class.
		/// </summary>
		[HideFromJava]
		protected UciIllegalArgumentException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
