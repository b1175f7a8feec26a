using System;
using System.Runtime.Serialization;

namespace de.cyteren.com.xmpp.smack
{
	/// <summary>
	/// Exception for errors when connecting to an XMPP server.
	/// <br>Specifies via error codes the cause of the error.</br>
	///
	/// </summary>
	/// <since>  1.0
	/// 
	/// </since>
	[Serializable]
	public class XmppConnectionException : java.lang.Exception
	{
		private const long serialVersionUID = - 7682171923657469286L;
		private int _code;

		/// <summary>
		/// Constructor with a error code.
		/// </summary>
		/// <param name="code">
		/// Specifies the cause of the connection error. See class <code>XmppConnectionException.Codes</code> for details. 
		/// </param>
		internal XmppConnectionException(int code):base()
		{
			// The code is kept as given; it is not checked against the values in Codes.
			_code = code;
		}

		/// <summary>
		/// Constructor with a error code and a message.
		/// </summary>
		/// <param name="code">
		/// Specifies the cause of the connection error. See class <code>XmppConnectionException.Codes</code> for details. 
		/// </param>
		/// <param name="message">
		/// Error message.
		/// </param>
		internal XmppConnectionException(int code, System.String message)
		: base(message)
		{
			_code = code;
		}

		/// <summary>
		/// Constructor with a error code, a message and a cause.
		/// </summary>
		/// <param name="code">
		/// Specifies the cause of the connection error. See class <code>XmppConnectionException.Codes</code> for details. 
		/// </param>
		/// <param name="message">
		/// Error message.
		/// </param>
		/// <param name="cause">
		/// The underlying exception.
		/// </param>
		internal XmppConnectionException(int code, System.String message, System.Exception cause):base(message, cause)
		{
			_code = code;
		}

		/// <returns> One of the error codes defined in <code>XmppConnectionException.Codes</code>.
		/// 
		/// </returns>
		/// <seealso cref="XmppConnectionException.Codes">
		///
		/// </seealso>
		public virtual int getCode()
		{
			// This is the code given at construction. An instance restored by the serialization
			// constructor has 0, which matches none of the codes.
			return _code;
		}

		/// <summary>
		/// Used for deserialization; it restores the base state only, not the error code.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		protected XmppConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Values for getCode: 1 for an I/O error, 2 for an unknown host, 3 for a failed login.
		/// </summary>
		public class Codes
		{
			/// <summary>
			/// Error code for a connection error caused by an IO exception. 
			/// </summary>
			public const int IO_ERROR = 1;
			/// <summary>
			/// Error code for a connection error caused by an unknown host. 
			/// </summary>
			public const int UNKNOWN_HOST = 2;
			/// <summary>
			/// Error code for a connection error caused by a authentication error. 
			/// </summary>
			public const int AUTHENTICATION_FAILED = 3;

			public Codes()
			{
			}
		}
	}
}
