/*
 * Exception for a failed connection that carries an integer reason code alongside the usual
 * message and cause. Codes lists the known values, 1 to 6, and getCode returns the value given at
 * construction. Because it extends UcpNotConnectedException, handlers for that type also catch it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.integration.uci.java.v30.ucp.exceptions;
using de.cyteren.integration.uci.v30.client;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v30.client
{
	[Serializable]
	public class UcpConnectionFailedException : UcpNotConnectedException
	{
		/// <summary>
		/// Holder for the reason code constants only; it has no instance state.
		/// </summary>
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		[SourceFile("UcpConnectionFailedException.java")]
		public class Codes : global::java.lang.Object
		{
			public const int TRANSPORT_FAILURE = 1;

			public const int UNKNOWN_HOST = 2;

			public const int AUTHENTICATION_FAILED = 3;

			public const int NO_UCP_SERVER = 4;

			public const int LOGIN_FAILED = 5;

			public const int SUBSCRIBE_EVENTS_FAILED = 6;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(27)]
			public Codes()
			{
			}
		}

		private const long serialVersionUID = 1L;

		/// <summary>
		/// This should be one of the Codes constants, but nothing checks that, so any int is stored
		/// as given.
		/// </summary>
		private int code;

		/// <summary>
		/// With no message or cause, the code is the only detail this exception carries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 8, 104, 103 })]
		public UcpConnectionFailedException(int code)
		{
			this.code = code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 22, 105, 103 })]
		public UcpConnectionFailedException(int code, string message)
		    : base(message)
		{
			this.code = code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 39, 106, 103 })]
		public UcpConnectionFailedException(int code, string message, Exception cause)
		    : base(message, cause)
		{
			this.code = code;
		}

		public virtual int getCode()
		{
			return code;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected UcpConnectionFailedException(SerializationInfo info, StreamingContext context)
		    : base(info, context)
		{
		}
	}
}
