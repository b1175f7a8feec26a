using de.cyteren.integration.uci.java.v22.exceptions;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v22.ucp.exceptions
{
	/// <summary>
	/// Thrown when a request needs the UCP server connection and it is not established. It is no
	/// UcpCommunicationException, so catching that does not catch a connection failure.
	/// </summary>
	[Serializable]
	public class UcpNotConnectedException : UciException
	{
		private const long serialVersionUID = 1L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpNotConnectedException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpNotConnectedException(string message) : base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpNotConnectedException(string message, Exception cause) : base(message, cause)
		{
		}

		[HideFromJava]
		protected UcpNotConnectedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
