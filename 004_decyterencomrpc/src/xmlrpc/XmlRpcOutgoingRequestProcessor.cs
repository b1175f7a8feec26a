/*
 * Rebuilds a client-side exception from an XML-RPC fault response and throws it.
 * throwExceptionOnXmlRpcFault reads the fault text and code. It passes them to
 * resolveThrowableFromXmlRpcFault, which splits text of the form "ClassName : message" and creates
 * that class through reflection. The result is thrown directly if it is an RpcException, or else
 * wrapped in one. The reflective calls share a caller id that getCallerId creates once and caches
 * in a static field.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc
{
	[Implements(new string[] { })]
	[SourceFile("XmlRpcOutgoingRequestProcessor.java")]
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Lde/cyteren/com/rpc/client/OutgoingRequestProcessorBase<TTransportToken;>;")]
	public abstract class XmlRpcOutgoingRequestProcessor : de.cyteren.com.rpc.client.OutgoingRequestProcessorBase
	{
		// Filled on first use by getCallerId and reused for every reflective call below.
		private static ikvm.@internal.CallerID callerId;

		// Returns null whenever no throwable can be rebuilt. This covers a class that is not a
		// Throwable and any Java exception while splitting, loading or constructing.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 2, 140, 110, 143, 130, 173, 232, 69, 204, 173, 159, 4, 127, 7, 194, 155, 157, 141, 158, 129 })]
		private static System.Exception resolveThrowableFromXmlRpcFault(string faultMessage, int num)
		{
			try
			{
				// Splits at the first colon. "java.lang.IllegalStateException : bad: state" gives
				// class "java.lang.IllegalStateException" and message "bad: state". Text with no
				// colon makes substring throw, which the catch turns into null.
				int num2 = java.lang.String.instancehelper_indexOf(faultMessage, ":");
				string string_ = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(faultMessage, 0, num2));
				string string_2 = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(faultMessage, num2 + 1));
				java.lang.Class @class;
				// This fixed name is written by the server for non-cause faults and is mapped back
				// to RpcException.
				if (java.lang.String.instancehelper_equals("de.fensavex.com.xmlrpc.XmlRpcException", string_))
				{
					@class = ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.RpcException>.Value;
				}
				else
				{
					// Loads the class without running its static initializer, using this class's
					// loader. An unknown name throws ClassNotFoundException, which becomes null.
					@class = java.lang.Class.forName(string_, false, ikvm.@internal.ClassLiteral<XmlRpcOutgoingRequestProcessor>.Value.getClassLoader(getCallerId()), getCallerId());
				}
				if (!ikvm.@internal.ClassLiteral<java.lang.Throwable>.Value.isAssignableFrom(@class))
				{
					return null;
				}
				System.Exception t;
				// RpcException needs a public (int, String) constructor and receives the fault
				// code. Every other class needs a public (String) constructor; if it has none,
				// getConstructor throws and the result is null.
				if (java.lang.Object.instancehelper_equals(ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.RpcException>.Value, @class))
				{
					java.lang.reflect.Constructor constructor = @class.getConstructor(new java.lang.Class[]
					{
						java.lang.Integer.TYPE, 
						ikvm.@internal.ClassLiteral<java.lang.String>.Value
					}, getCallerId());
					t = (System.Exception)constructor.newInstance(new object[]
					{
						java.lang.Integer.valueOf(num),
						string_2
					}, getCallerId());
				}
				else
				{
					java.lang.reflect.Constructor constructor2 = @class.getConstructor(new java.lang.Class[]
					{
						ikvm.@internal.ClassLiteral<java.lang.String>.Value
					}, getCallerId());
					t = (System.Exception)constructor2.newInstance(new object[]
					{
						string_2
					}, getCallerId());
				}
				// Clears the stack trace so the exception does not show the client's reflective
				// construction frames.
				java.lang.Throwable.instancehelper_setStackTrace(t, new java.lang.StackTraceElement[0]);
				return t;
			}
			catch (System.Exception ex)
			{
				// Java exceptions are swallowed and give null. Other throwables, such as errors,
				// are rethrown.
				if (IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(new byte[] { 47, 203, 103, 135, 104, 163, 136, 236, 69, 132, 178, 133, 242, 70, 242, 71, 173 })]
		protected internal static void throwExceptionOnXmlRpcFault(XmlRpcResponse response)
		{
			// A response that is not a fault returns normally.
			if (response.isFault())
			{
				string faultMessage = response.getFaultMessage();
				int faultCode = response.getFaultCode();
				System.Exception ex = XmlRpcOutgoingRequestProcessor.resolveThrowableFromXmlRpcFault(faultMessage, faultCode);
				if (ex != null)
				{
					RpcException ex2 = (ex as RpcException);
					if (ex2 != null)
					{
						// A rebuilt RpcException is thrown as it is, with the code and message it
						// got from the fault.
						throw ex2;
					}
					// For codes 1 and 16 the rebuilt throwable becomes the cause of a new
					// RpcException with a fixed message. Any other code gets a generic wrapper.
					if (faultCode == 1)
					{
						int num = faultCode;
						string message = "The remote procedure threw an exception during execution";
						
						throw new RpcException(num, message, ex);
					}
					if (faultCode == 16)
					{
						int num2 = faultCode;
						string message2 = "The server code prepared a throwable to be thrown on the client";
						
						throw new RpcException(num2, message2, ex);
					}
					int num3 = faultCode;
					string message3 = "Unexpected Exception transmission from RPC server";
					
					throw new RpcException(num3, message3, ex);
				}
				else
				{
					// When nothing could be rebuilt, the whole unsplit fault text becomes the
					// message.
					int num4 = faultCode;
					string fault = faultMessage;
					
					throw new RpcException(num4, fault);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(34)]
		public XmlRpcOutgoingRequestProcessor()
		{
		}

		// Created lazily on the first call.
		private static ikvm.@internal.CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
