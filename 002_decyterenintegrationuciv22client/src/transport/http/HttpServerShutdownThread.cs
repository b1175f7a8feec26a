/*
 * Shuts down the XML-RPC server of an HttpUcpTransportServer on a separate thread. It holds the
 * transport server it was built with. When run, it fetches that server's XML-RPC server and calls
 * shutdown on it. Any exception from the shutdown is dropped, so the thread ends quietly.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.server;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v22.client.transport.http
{
	[SourceFile("HttpUcpTransportServer.java")]
	[Modifiers(Modifiers.Super)]
	[EnclosingMethod("de.cyteren.integration.uci.v22.client.transport.http.HttpUcpTransportServer", "createServer", "(Lde.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthTokenConverter;Ljava.lang.String;IZLjava.lang.String;Ljava.lang.String;)V")]
	[InnerClass((string)null, 0)]
	internal sealed class HttpServerShutdownThread : global::java.lang.Thread
	{
		/// <summary>
		/// The transport server whose XML-RPC server is stopped. It is set once by the constructor
		/// and never changed.
		/// </summary>
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal HttpUcpTransportServer transportServer;

		[LineNumberTable(143)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal HttpServerShutdownThread(HttpUcpTransportServer httpUcpTransportServer)
		{
			this.transportServer = httpUcpTransportServer;
		}

		/// <summary>
		/// Runs on this thread once started and makes one shutdown attempt, with no retry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 99, 255, 6, 69, 226, 61, 193 })]
		public override void run()
		{
			try
			{
				HttpUcpTransportServer.getHttpXmlRpcServer(this.transportServer).shutdown();
			}
			catch (System.Exception ex)
			{
				// Throwables that map to java.lang.Exception are swallowed. Only the rest, such as
				// java.lang.Error, are rethrown and end the thread with that throwable.
				if (ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}
	}
}
