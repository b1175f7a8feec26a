/*
 * Receives the parser's callbacks and keeps one XmlRpcObject. Each create call replaces the stored
 * result with a request, a normal response or a fault response, so only the last call counts.
 * getBuildResult returns null if no create call has been made.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc.http
{
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.xmlrpc.XmlRpcObjectBuilder"
	})]
	[SourceFile("HttpXmlRpcObjectBuilder.java")]
	public class HttpXmlRpcObjectBuilder : java.lang.Object, de.cyteren.com.rpc.xmlrpc.XmlRpcObjectBuilder
	{
		// Overwritten by every create call.
		private de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject buildResult;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 162, 109 })]
		public virtual void createIncomingRequest(string method, object[] @params)
		{
			this.buildResult = de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest.createIncomingRequest(method, @params);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 170, 108 })]
		public virtual void createIncomingResponse(object returnValue)
		{
			this.buildResult = de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createIncomingResponse(returnValue);
		}

		[LineNumberTable(new byte[] { 159, 179, 109 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void createIncomingFaultResponse(int faultCode, string faultString)
		{
			this.buildResult = de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createIncomingFaultResponse(faultCode, faultString);
		}

		// Returns whatever the most recent create call stored.
		public virtual de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject getBuildResult()
		{
			return this.buildResult;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(10)]
		public HttpXmlRpcObjectBuilder()
		{
		}
	}
}
