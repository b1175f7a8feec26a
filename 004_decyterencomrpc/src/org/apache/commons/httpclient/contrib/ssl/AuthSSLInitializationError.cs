using System;
using System.Runtime.Serialization;

namespace org.apache.commons.httpclient.contrib.ssl
{
	/// <summary>
	///   Signals a serious problem with SSL library initialization
	/// 
	/// </summary>
	/// <since> 2.0
	/// 
	/// </since>
	[Serializable]
	public class AuthSSLInitializationError : java.lang.Error
	{
		/// <summary>
		/// Derives from java.lang.Error, not Exception, so code that catches only exceptions will
		/// not handle it.
		/// </summary>
		public AuthSSLInitializationError()
		{
		}
		
		public AuthSSLInitializationError(System.String message)
		: base(message)
		{
		}

		/// <summary>
		/// Needed for serialization; it restores only the base error state.
		/// </summary>
		protected AuthSSLInitializationError(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
