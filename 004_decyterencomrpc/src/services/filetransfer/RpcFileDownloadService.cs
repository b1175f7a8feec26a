/*
 * Publishes an RpcFileDownloadImpl as a server-side RPC object that exposes the RpcFileDownload
 * interface methods under a given namespace and requires a given auth token type. Listener and
 * file-registry calls are forwarded to that same implementation instance, so they affect the
 * object that answers remote calls. The RPC object is built once in the constructor. register and
 * unregister only add that object to, or remove it from, a registry the caller supplies.
 */
using System;
namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.Implements(new global::System.String[] {
		"de.cyteren.com.rpc.services.RpcService"
	})]
	public class RpcFileDownloadService : global::java.lang.Object, RpcService
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::java.lang.Long DEFAULT_RPC_CALL_TIMEOUT;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private de.cyteren.com.rpc.services.filetransfer.service.RpcFileDownloadImpl fileDownload;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/server/RpcObject<*>;")]
		private global::de.cyteren.com.rpc.server.RpcObject fileDownloadRpcObject;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 18, 116 })]
		public RpcFileDownloadService(global::System.String @namespace, global::java.lang.Class requiredAuthType) : this(@namespace, requiredAuthType, DEFAULT_RPC_CALL_TIMEOUT.longValue())
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 29, 110 })]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			// Listeners are held by the implementation, so they receive the events of the
			// downloads it serves.
			fileDownload.addEventListener(listener);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 67, 110 })]
		public virtual void setFileRegisty(de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry fileRegistry)
		{
			// Forwards to the implementation; getFileRegistry then returns whatever registry the
			// implementation holds.
			fileDownload.setFileRegistry(fileRegistry);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 40, 110 })]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			fileDownload.removeEventListener(listener);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;J)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 2, 104, 108, 152 })]
		public RpcFileDownloadService(global::System.String @namespace, global::java.lang.Class requiredAuthType, long timeout) : base()
		{
			// The implementation must exist before the RPC object is created, because the factory
			// receives it as the target, together with the RpcFileDownload interface, the
			// namespace and the required auth type.
			fileDownload = new de.cyteren.com.rpc.services.filetransfer.service.RpcFileDownloadImpl(timeout);
			fileDownloadRpcObject = global::de.cyteren.com.rpc.server.RpcObject.createRpcObjectWithInterfaceMethods(global::ikvm.@internal.ClassLiteral<de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload>.Value, fileDownload, @namespace, requiredAuthType);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 48, 110 })]
		public virtual void register(de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			// Registers the prebuilt object, so unregister later removes exactly the instance
			// added here.
			registry.registerRpcObject(fileDownloadRpcObject);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 56, 109 })]
		public virtual void unregister(de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			registry.unregisterRpcObject(fileDownloadRpcObject);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(127)]
		public virtual de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry getFileRegistry()
		{
			// Reads the registry back from the implementation rather than from a field of this
			// class.
			return fileDownload.getFileRegistry();
		}
		[global::IKVM.Attributes.LineNumberTable(33)]
		static RpcFileDownloadService()
		{
			DEFAULT_RPC_CALL_TIMEOUT = global::java.lang.Long.valueOf(30000L);
		}
	}
}
