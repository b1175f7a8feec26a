using de.cyteren.integration.uci.java.v22.exceptions;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v22.ucp.exceptions
{
	/// <summary>
	/// Signals a failed call to the UCP server. ExceptionConverter wraps every non-UCI failure of an
	/// RPC call in it.
	/// </summary>
	[Serializable]
	public class UcpCommunicationException : UciException
	{
		private const long serialVersionUID = 1L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpCommunicationException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpCommunicationException(string message) : base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpCommunicationException(string message, Exception cause) : base(message, cause)
		{
		}

		[HideFromJava]
		protected UcpCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
