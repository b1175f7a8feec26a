/*
 * Publishes file download as an RPC service. The constructor creates an RpcFileDownloadImpl with
 * the given timeout. It then wraps that implementation, through the RpcFileDownload interface, in
 * a single RpcObject under the given namespace and auth type. register and unregister add that
 * same RpcObject to a caller's registry and remove it again. The listener and file registry
 * methods forward to the implementation, so whatever is set here is the state the remote calls
 * see.
 */
using de.cyteren.com.rpc.services.filetransfer.service;

namespace de.cyteren.com.rpc.services.filetransfer
{
	using System.Runtime.CompilerServices;
	using global::de.cyteren.com.rpc.common.authentication;
	using global::de.cyteren.com.rpc.server;
	using global::de.cyteren.com.rpc.services;
	using global::de.cyteren.com.rpc.services.filetransfer.common;
	using global::de.cyteren.com.rpc.services.filetransfer.service;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::ikvm.@internal;
	using global::java.lang;
	using global::System.Threading;


	[Implements(new string[] { "de.cyteren.com.rpc.services.RpcService" })]
	public class RpcFileDownloadService : Object, RpcService
	{
		// Timeout the two-argument constructor uses; it is stored boxed and unboxed with longValue
		// when passed on.
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Long DEFAULT_RPC_CALL_TIMEOUT=Long.valueOf(30000);

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private RpcFileDownloadImpl fileDownload;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/server/RpcObject<*>;")]
		private RpcObject fileDownloadRpcObject;

		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[LineNumberTable(new byte[] { 18, 114 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RpcFileDownloadService(string @namespace, Class requiredAuthType) : this(@namespace, requiredAuthType, DEFAULT_RPC_CALL_TIMEOUT.longValue())
		{
		}

		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;J)V")]
		[LineNumberTable(new byte[] { 2, 104, 108, 152 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RpcFileDownloadService(string @namespace, Class requiredAuthType, long timeout)
		{
			fileDownload = new RpcFileDownloadImpl(timeout);
			// The class literal picks RpcFileDownload as the exposed interface, and the namespace
			// and required auth type are handed to the RpcObject unchanged.
			fileDownloadRpcObject = RpcObject.createRpcObjectWithInterfaceMethods(ClassLiteral<RpcFileDownload>.Value, fileDownload, @namespace, requiredAuthType);
		}

		[LineNumberTable(new byte[] { 29, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			fileDownload.addEventListener(listener);
		}

		[LineNumberTable(new byte[] { 67, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setFileRegisty(RpcFileRegistry fileRegistry)
		{
			// Forwards to the implementation, so the registry set here is the one getFileRegistry
			// returns afterwards.
			fileDownload.setFileRegistry(fileRegistry);
		}

		[LineNumberTable(new byte[] { 40, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			fileDownload.removeEventListener(listener);
		}

		[LineNumberTable(new byte[] { 48, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void register(RpcObjectRegistry registry)
		{
			// The RpcObject is built once in the constructor and used by both register and
			// unregister, so unregister removes exactly what register added.
			registry.registerRpcObject(fileDownloadRpcObject);
		}

		[LineNumberTable(new byte[] { 56, 109 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unregister(RpcObjectRegistry registry)
		{
			registry.unregisterRpcObject(fileDownloadRpcObject);
		}

		[LineNumberTable(127)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFileRegistry getFileRegistry()
		{
			return fileDownload.getFileRegistry();
		}
	}
}
