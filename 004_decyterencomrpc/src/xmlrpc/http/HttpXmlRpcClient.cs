/*
 * HTTP XML-RPC client with factory methods that set a default server URL, a callback server URL,
 * or both. The callback URL is kept in a field and handed to the
 * HttpXmlRpcOutgoingRequestProcessor when the base class asks for one. Without a callback factory,
 * that URL stays null.
 */
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc.http
{
	[Implements(new string[] { })]
	[SourceFile("HttpXmlRpcClient.java")]
	[Signature("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
	public class HttpXmlRpcClient : de.cyteren.com.rpc.client.RpcClientBase
	{
		// Null unless createWithCallbackServer or createWithDefaultAndCallbackServer set it.
		internal URL callbackServerUrl;

		[LineNumberTable(new byte[] { 159, 168, 168 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpXmlRpcClient()
		{
			this.callbackServerUrl = null;
		}

		private void setCallbackServerUrl(URL callbackServerUrl)
		{
			this.callbackServerUrl = callbackServerUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 175, 102, 103 })]
		[Signature("(Lde/cyteren/com/rpc/xmlrpc/http/URL;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
		public static de.cyteren.com.rpc.client.RpcClient createWithDefaultServer(URL defaultServerUrl)
		{
			// No callback URL is set here, so outgoing processors receive null.
			de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient httpXmlRpcClient = new de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
			httpXmlRpcClient.setDefaultServerTransportToken(defaultServerUrl);
			return httpXmlRpcClient;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 182, 102, 103 })]
		[Signature("(Lde/cyteren/com/rpc/xmlrpc/http/URL;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
		public static de.cyteren.com.rpc.client.RpcClient createWithCallbackServer(URL callbackServerUrl)
		{
			// No default server token is set here, so calls must name a server some other way.
			de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient httpXmlRpcClient = new de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
			httpXmlRpcClient.setCallbackServerUrl(callbackServerUrl);
			return httpXmlRpcClient;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 189, 102, 103, 103 })]
		[Signature("(Lde/cyteren/com/rpc/xmlrpc/http/URL;Lde/cyteren/com/rpc/xmlrpc/http/URL;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
		public static de.cyteren.com.rpc.client.RpcClient createWithDefaultAndCallbackServer(URL defaultServerUrl, URL callbackServerUrl)
		{
			de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient httpXmlRpcClient = new de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
			httpXmlRpcClient.setDefaultServerTransportToken(defaultServerUrl);
			httpXmlRpcClient.setCallbackServerUrl(callbackServerUrl);
			return httpXmlRpcClient;
		}

		[LineNumberTable(61)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/http/URL;>;")]
		protected internal override de.cyteren.com.rpc.client.OutgoingRequestProcessor createOutgoingRequestProcessor()
		{
			// The field is read when the processor is created. A processor that already exists
			// keeps the URL it was given.
			return new de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor(this.callbackServerUrl);
		}
	}
}
