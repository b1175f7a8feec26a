/*
 * Parses an XML-RPC methodCall or methodResponse from a stream. It reads the stream as UTF-8 with
 * namespace processing on and passes it to XmlRpcObjectParser. That parser reports what it finds
 * to an HttpXmlRpcObjectBuilder, whose result is returned. Any Java exception becomes an
 * RpcException coded 11 on the server side or -11 on the client side. The stream is always closed.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc.http
{
	[Implements(new string[] { })]
	[SourceFile("HttpXmlRpcObjectParser.java")]
	public class HttpXmlRpcObjectParser : java.lang.Object
	{
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(new byte[]
		{
			159, 124, 98, 102, 113, 108, 135, 102, 141, 136, 
			251, 77, 241, 69, 226, 61, 161, 231, 59, 241, 
			69, 226, 61, 161, 231, 48, 130, 139, 244, 71, 
			241, 69, 226, 61, 161
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private de.cyteren.com.rpc.xmlrpc.XmlRpcObject parse(java.io.InputStream xmlRpcStream, bool isServerSide)
		{
			try
			{
				org.xmlpull.mxp1.MXParser mXParser = new org.xmlpull.mxp1.MXParser();
				// The payload is decoded as UTF-8 whatever encoding the XML declares.
				java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(xmlRpcStream, "UTF-8"));
				((org.xmlpull.v1.XmlPullParser)mXParser).setFeature("http://xmlpull.org/v1/doc/features.html#process-namespaces", true);
				((org.xmlpull.v1.XmlPullParser)mXParser).setInput(bufferedReader);
				de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectBuilder httpXmlRpcObjectBuilder = new de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectBuilder();
				// The builder collects the result while the parser walks the document.
				de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser xmlRpcObjectParser = new de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser(httpXmlRpcObjectBuilder, "query");
				xmlRpcObjectParser.parse(mXParser);
				return httpXmlRpcObjectBuilder.getBuildResult();
			}
			catch (System.Exception ex)
			{
				// Non-Java throwables are rethrown unchanged; every Java exception is wrapped
				// below.
				java.lang.Exception e = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				// The sign of the code tells which side failed to parse.
				int code = isServerSide ? 11 : -11;
				string message = "Could not parse a valid XML-RPC methodCall or methodResponse from the transport payload";
				
				throw new de.cyteren.com.rpc.RpcException(code, message, e);
			}
			finally
			{
				try
				{
					// The stream is closed on success and on failure. An IOException from close is
					// ignored, so it never replaces the parse outcome.
					xmlRpcStream.close();
				}
				catch (java.io.IOException)
				{
				}
			}
		}

		[LineNumberTable(37)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpXmlRpcObjectParser()
		{
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(51)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual de.cyteren.com.rpc.xmlrpc.XmlRpcObject parseStreamAsServer(java.io.InputStream stream)
		{
			// Failures here carry code 11.
			return this.parse(stream, true);
		}

		[LineNumberTable(65)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		public virtual de.cyteren.com.rpc.xmlrpc.XmlRpcObject parseStreamAsClient(java.io.InputStream stream)
		{
			// Failures here carry code -11.
			return this.parse(stream, false);
		}
	}
}
