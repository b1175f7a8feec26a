/*
 * Connection failure exception that adds an integer reason code to UcpNotConnectedException.
 * Callers that catch the not-connected type also catch this one and can read getCode to tell
 * failures apart. The nested Codes class lists the known values.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using de.cyteren.integration.uci.java.v22.ucp.exceptions;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.v22.client
{

	[Serializable]
	[Modifiers(Modifiers.Public)]
	public class UcpConnectionFailedException : UcpNotConnectedException
	{
		private new const long serialVersionUID = (long)1L;
		/// <summary>
		/// Set only by the constructors, which do not check it against Codes, so any int is kept as
		/// given.
		/// </summary>
		private int code;
		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 8, 104, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code) : base()
		{
			this.code = code;
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 22, 105, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code, string message) : base(message)
		{
			this.code = code;
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 39, 106, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code, string message, global::System.Exception cause) : base(message, cause)
		{
			this.code = code;
		}

		[Modifiers(Modifiers.Public)]
		public virtual int getCode()
		{
			return code;
		}

		/// <summary>
		/// Deserialization constructor; it passes the data to the base type and does not set code
		/// itself.
		/// </summary>
		[Obsolete]
		[HideFromJava]
#pragma warning disable 672
		protected UcpConnectionFailedException(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1) : base(p0, p1)
		{
		}

		/// <summary>
		/// Reason codes numbered 1 to 6, for passing to the constructors and comparing with
		/// getCode; for example, a failed login is 5.
		/// </summary>
		[SourceFile("UcpConnectionFailedException.java")]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class Codes : global::java.lang.Object
		{
			public const int TRANSPORT_FAILURE = 1;
			public const int UNKNOWN_HOST = 2;
			public const int AUTHENTICATION_FAILED = 3;
			public const int NO_UCP_SERVER = 4;
			public const int LOGIN_FAILED = 5;
			public const int SUBSCRIBE_EVENTS_FAILED = 6;
			[Modifiers(Modifiers.Public)]
			[LineNumberTable(27)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Codes() : base()
			{
			}

		}

	}

}
