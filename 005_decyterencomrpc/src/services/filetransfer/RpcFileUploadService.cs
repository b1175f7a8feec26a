/*
 * Exposes a file upload implementation as an RPC object under a given namespace and required auth
 * type, which register and unregister add to and remove from a registry. The public constructors
 * publish the RpcFileUpload interface. The obsolete createWithOldRpcInterface factories instead
 * publish RpcFiletransferLegacy through an adapter around the same upload object. Event listeners
 * are forwarded to that upload object, so they apply whichever interface is exposed. Without a
 * timeout argument, 30000 is passed to RpcFileUploadImpl.
 */
namespace de.cyteren.com.rpc.services.filetransfer
{
	public class RpcFileUploadService : global::System.Object, global::de.cyteren.com.rpc.services.RpcService
	{
		
		/// <summary>
		/// Boxed value set to 30000 in the static constructor and unboxed with longValue wherever a
		/// constructor or factory needs a default.
		/// </summary>
		private static readonly global::java.lang.Long DEFAULT_RPC_CALL_TIMEOUT;
		
		private readonly global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl fileUpload;
		
		private readonly global::de.cyteren.com.rpc.server.RpcObject fileUploadRpcObject;
		
		public RpcFileUploadService(string @namespace, global::java.lang.Class requiredAuthType)
			: this(@namespace, requiredAuthType, RpcFileUploadService.DEFAULT_RPC_CALL_TIMEOUT.longValue())
		{
		}
		
		public virtual void addEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			fileUpload.addEventListener(listener);
		}
		
		public virtual void removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			fileUpload.removeEventListener(listener);
		}
		
		private RpcFileUploadService(string @namespace, global::java.lang.Class requiredAuthType, long timeout, bool createOldRpcInterface)
		{
			// The upload object is built before the branch, so both interfaces and the listener
			// methods work on one instance.
			fileUpload = new global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileUploadImpl(timeout);
			if (!createOldRpcInterface)
			{
				// The RpcObject is built from the RpcFileUpload interface, with fileUpload as the
				// target.
				fileUploadRpcObject = global::de.cyteren.com.rpc.server.RpcObject.createRpcObjectWithInterfaceMethods(ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload>.Value, fileUpload, @namespace, requiredAuthType);
			}
			else
			{
				// The legacy interface reaches fileUpload only through the adapter, so legacy
				// calls share its timeout and listeners.
				fileUploadRpcObject = global::de.cyteren.com.rpc.server.RpcObject.createRpcObjectWithInterfaceMethods(ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.common.RpcFiletransferLegacy>.Value, new global::de.cyteren.com.rpc.services.filetransfer.service.RpcFiletransferLegacyAdapter(fileUpload), @namespace, requiredAuthType);
			}
		}
		
		public RpcFileUploadService(string @namespace, global::java.lang.Class requiredAuthType, long timeout)
			: this(@namespace, requiredAuthType, timeout, false)
		{
		}
		
		[global::System.Obsolete]
		public static global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService createWithOldRpcInterface(string @namespace, global::java.lang.Class requiredAuthType, long timeout)
		{
			return new global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService(@namespace, requiredAuthType, timeout, true);
		}
		
		[global::System.Obsolete]
		public static global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService createWithOldRpcInterface(string @namespace, global::java.lang.Class requiredAuthType)
		{
			return new global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService(@namespace, requiredAuthType, global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService.DEFAULT_RPC_CALL_TIMEOUT.longValue(), true);
		}
		
		public virtual void register(de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			// register and unregister both use the one RpcObject built in the constructor.
			registry.registerRpcObject(fileUploadRpcObject);
		}
		
		public virtual void unregister(de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			registry.unregisterRpcObject(fileUploadRpcObject);
		}
		
		static RpcFileUploadService()
		{
			global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService.DEFAULT_RPC_CALL_TIMEOUT = global::java.lang.Long.valueOf(30000L);
		}
	}
}
