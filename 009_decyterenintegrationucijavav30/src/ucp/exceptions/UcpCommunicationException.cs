/*
 * Signals UCP communication failures as a subtype of UciException, so callers catching
 * UciException also catch it. Every constructor forwards straight to the base class without adding
 * any state. The serialization constructor lets the exception cross .NET binary serialization.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.exceptions
{
	[global::System.Serializable]
	public class UcpCommunicationException : global::de.cyteren.integration.uci.java.v30.exceptions.UciException
	{
		private const long serialVersionUID = (long)1L;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 162, 104
		})]
		public UcpCommunicationException()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 173, 105
		})]
		public UcpCommunicationException(string message) : 
				base(message)
		{
		}
		
		/// <summary>
		/// Keeps the underlying cause, so a handler can reach the original failure through the
		/// exception chain.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 186, 106
		})]
		public UcpCommunicationException(string message, global::System.Exception cause) : 
				base(message, cause)
		{
		}
		
		/// <summary>
		/// Forwards serialized state to UciException, which restores the message and cause.
		/// </summary>
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected UcpCommunicationException(global::System.Runtime.Serialization.SerializationInfo __info, global::System.Runtime.Serialization.StreamingContext __context) : 
				base(__info, __context)
		{
		}
		
	}
}
