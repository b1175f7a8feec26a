/*
 * Signals that a UCP connection could not be established, adding an integer code to the message
 * and cause held by its UcpNotConnectedException base. The code is stored exactly as given and is
 * read back through getCode. The nested Codes class lists the named values 1 to 6 that callers can
 * compare it against.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace de.cyteren.integration.uci.v22.client
{
	
	[Implements(new string[] {})]
	[Modifiers(Modifiers.Public)]
	[Super(typeof(global::de.cyteren.integration.uci.java.v22.ucp.exceptions.UcpNotConnectedException))]
	[SourceFile("UcpConnectionFailedException.java")]
	[Serializable()]
	public class UcpConnectionFailedException : de.cyteren.integration.uci.java.v22.ucp.exceptions.UcpNotConnectedException
	{
		
		private const long serialVersionUID = 1L;
		
		// Never checked against Codes, so any int is kept, including values outside 1 to 6.
		private int code;
		
		// Code-only form: the base class receives no message and no cause.
		[LineNumberTable(new byte[]
		{
			8, 104, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code)
		{
			this.code = code;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			22, 105, 103
		})]
		public UcpConnectionFailedException(int code, string message) : base(message)
		{
			this.code = code;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			39, 106, 103
		})]
		public UcpConnectionFailedException(int code, string message, global::System.Exception cause) : base(message, cause)
		{
			this.code = code;
		}
		
		public virtual int getCode()
		{
			return this.code;
		}
		
		// Used when .NET serialization rebuilds the exception; only base-class state is passed on.
		[HideFromJava]
		protected UcpConnectionFailedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		// Holds constants only, so instances carry no state.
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
	}
}
