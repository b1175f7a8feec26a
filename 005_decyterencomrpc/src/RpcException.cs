/*
 * Defines a checked exception that carries an integer error code next to its message, with nested
 * Codes classes holding named code constants in a Client group and a Server group. Every Client
 * code is negative and every Server code is positive, so the sign of getCode() shows which group a
 * listed constant belongs to. Where a name appears in both groups, the two values differ only in
 * sign: Client.TRANSPORT_FAILURE is -8 and Server.TRANSPORT_FAILURE is 8. The code is fixed when
 * the exception is constructed.
 */
using System;
using IKVM.Attributes;

namespace de.cyteren.com.rpc
{
	[global::System.Serializable]
	public class RpcException : global::java.lang.Exception
	{
		/// <summary>
		/// The message goes to the base exception and the code to the private field. No check is
		/// made, so any int is accepted, including values not listed in Codes.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			75,
			105,
			103
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RpcException(int errorCode, string errorMessage) : base(errorMessage)
		{
			this.code = errorCode;
		}
		/// <summary>
		/// Works like the two-argument form, but also hands cause to the base exception, so the
		/// underlying failure can still be reached as the cause.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			89,
			106,
			103
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RpcException(int errorCode, string errorMessage, global::System.Exception cause) : base(errorMessage, cause)
		{
			this.code = errorCode;
		}
		/// <summary>
		/// Returns the code exactly as the constructor stored it.
		/// </summary>
		public virtual int getCode()
		{
			return this.code;
		}
		/// <summary>
		/// The .NET serialization constructor only forwards to the base and does not assign the
		/// code field itself.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected RpcException(global::System.Runtime.Serialization.SerializationInfo b, global::System.Runtime.Serialization.StreamingContext c) : base(b, c)
		{
		}
		/// <summary>
		/// Codes, Client and Server hold no instance state, and their constructors do nothing; the
		/// classes only group the constants.
		/// </summary>
		[global::IKVM.Attributes.SourceFile("RpcException.java")]
		[global::IKVM.Attributes.InnerClass(null, Modifiers.Final | Modifiers.Static | Modifiers.Public)]
		public sealed class Codes : global::java.lang.Object
		{
			[global::IKVM.Attributes.LineNumberTable(new byte[]
			{
				159,
				183,
				230,
				160,
				77
			})]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public Codes()
			{
			}
			[global::IKVM.Attributes.SourceFile("RpcException.java")]
			[global::IKVM.Attributes.InnerClass(null, Modifiers.Final | Modifiers.Static | Modifiers.Public)]
			public sealed class Client : global::java.lang.Object
			{
				/// <summary>
				/// These are the client-side codes. All are negative, so none can equal a Server
				/// code.
				/// </summary>
				public const int PROXY_CREATION_FAILED = -1;

				public const int AUTH_CONVERTER_MISSING = -3;

				public const int AUTH_CONVERTER_EXCEPTION = -4;

				public const int AUTH_UNKNOWN = -5;

				public const int DEFAULT_SERVER_TOKEN_MISSING = -6;

				public const int AGENT_CREATION_FAILED = -7;

				public const int TRANSPORT_FAILURE = -8;

				public const int NO_RESPONSE_FROM_SERVER = -9;

				public const int RETURN_TYPE_MISMATCH = -10;

				public const int XML_PARSE_ERROR = -11;

				public const int XML_SERIALIZATION_ERROR = -12;

				public const int RETURN_TYPE_INVALID = -13;

				public const int VALUE_TRANSLATION_FAILED = -15;

				public const int PREPARED_CLIENT_THROWABLE = -16;

				public const int ASYNC_CALL_BUFFER_OVERFLOW = -17;

				public const int EXCEPTION_CONVERTER_ERROR = -17;

				/// <summary>
				/// The XMPP and direct-server codes sit in their own hundreds ranges, -101 and
				/// -201, apart from the general codes -1 to -17.
				/// </summary>
				public const int XMPP_SERVICE_NAME_MISSING = -101;

				public const int DIRECT_SERVER_NOT_REGISTERED = -201;

				[global::IKVM.Attributes.LineNumberTable(50)]
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public Client()
				{
				}
			}
			[global::IKVM.Attributes.InnerClass(null, Modifiers.Final | Modifiers.Static | Modifiers.Public)]
			[global::IKVM.Attributes.SourceFile("RpcException.java")]
			public sealed class Server : global::java.lang.Object
			{
				/// <summary>
				/// These are the server-side codes, all positive. A shared name mirrors its Client
				/// value with the sign flipped, for example XML_PARSE_ERROR is 11 here and -11 in
				/// Client.
				/// </summary>
				public const int APPLICATION_EXCEPTION = 1;

				public const int PROCEDURE_NOT_AVAILABLE = 2;

				public const int AUTH_CONVERTER_MISSING = 3;

				public const int AUTH_CONVERTER_EXCEPTION = 4;

				public const int AUTH_UNKNOWN = 5;

				public const int PROCEDURE_EXECUTION_FAILED = 6;

				public const int SERVER_ERROR = 7;

				public const int TRANSPORT_FAILURE = 8;

				public const int XML_PARSE_ERROR = 11;

				public const int XML_SERIALIZATION_ERROR = 12;

				public const int VALUE_TRANSLATION_FAILED = 15;

				public const int PREPARED_CLIENT_THROWABLE = 16;

				/// <summary>
				/// The direct-server codes start at 201, which mirrors
				/// Client.DIRECT_SERVER_NOT_REGISTERED at -201; 202 has no Client counterpart.
				/// </summary>
				public const int DIRECT_SERVER_NOT_REGISTERED = 201;

				public const int DIRECT_SERVER_ALREADY_REGISTERED = 202;

				[global::IKVM.Attributes.LineNumberTable(118)]
				[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				public Server()
				{
				}
			}
		}
		/// <summary>
		/// Assigned only in the two public constructors and read only by getCode().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Final)]
		private int code;
		/// <summary>
		/// This is the version tag used by Java serialization; changing it makes previously
		/// serialized instances incompatible.
		/// </summary>
		private new const long serialVersionUID = -5442770316775135828L;
	}
}
