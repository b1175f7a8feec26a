/*
 * Publishes a server-side file-upload implementation as an RPC object that can be added to and
 * removed from an RpcObjectRegistry. Every constructor and factory ends in the private
 * constructor, which creates one RpcFileUploadImpl with the given timeout. That constructor
 * exposes the implementation either directly through the RpcFileUpload interface methods or, for
 * the deprecated factories, through an RpcFiletransferLegacyAdapter that exposes
 * RpcFiletransferLegacy methods. Listener calls always go to that single implementation, so they
 * apply whichever interface is published.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.services.filetransfer.common;
using de.cyteren.com.rpc.services.filetransfer.service;
using IKVM.Attributes;
using ikvm.@internal;
using Long = java.lang.Long;
using RpcObject = de.cyteren.com.rpc.server.RpcObject;

namespace de.cyteren.com.rpc.services.filetransfer
{
	[Implements(new string[] { "de.cyteren.com.rpc.services.RpcService" })]
	public class RpcFileUploadService : java.lang.Object, RpcService
	{
		// Timeout used when none is given: 30000, passed unchanged to RpcFileUploadImpl.
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Long DEFAULT_RPC_CALL_TIMEOUT;
		
		// The one implementation instance, used by both the published RPC object and the listener
		// methods.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private RpcFileUploadImpl fileUpload;
		
		// Wrapper handed to registries, built once in the constructor so that register and
		// unregister pass the same object.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/server/RpcObject<*>;")]
		private RpcObject fileUploadRpcObject;
				
		// Uses the default timeout and the current RpcFileUpload interface; per the generic
		// signature, requiredAuthType is a class extending RpcAuthToken.
		[LineNumberTable(new byte[]
		{
			20, 116
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		public RpcFileUploadService(string @namespace, java.lang.Class requiredAuthType) : this(@namespace, requiredAuthType, DEFAULT_RPC_CALL_TIMEOUT.longValue())
		{
		}

		[LineNumberTable(new byte[]
		{
			63, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addEventListener(FileTransferEventListener listener)
		{
			// Listeners attach to the implementation itself, so they hear its events whether the
			// current or the legacy interface is published.
			fileUpload.addEventListener(listener);
		}

		[LineNumberTable(new byte[]
		{
			74, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			fileUpload.removeEventListener(listener);
		}

		
		[LineNumberTable(new byte[]
		{
			159, 120, 163, 104, 108, 131, byte.MaxValue, 5, 69, 184
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;JZ)V")]
		private RpcFileUploadService(string @namespace, java.lang.Class requiredAuthType, long timeout, bool useOldRpcInterface)
		{
			fileUpload = new RpcFileUploadImpl(timeout);
			// The legacy branch wraps the same implementation in an adapter, so only the set of
			// methods exposed over RPC differs; namespace and auth type are passed the same way in
			// both branches.
			if (useOldRpcInterface)
			{
				java.lang.Class forInterface = ClassLiteral<RpcFiletransferLegacy>.Value;
				fileUploadRpcObject = RpcObject.createRpcObjectWithInterfaceMethods(forInterface, new RpcFiletransferLegacyAdapter(fileUpload), @namespace, requiredAuthType);
			}
			else
			{
				fileUploadRpcObject = RpcObject.createRpcObjectWithInterfaceMethods(ClassLiteral<RpcFileUpload>.Value, fileUpload, @namespace, requiredAuthType);
			}
		}

		
		// Public route to a custom timeout; it always selects the current interface.
		[LineNumberTable(new byte[]
		{
			6, 108
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;J)V")]
		public RpcFileUploadService(string @namespace, java.lang.Class requiredAuthType, long timeout) : this(@namespace, requiredAuthType, timeout, false)
		{
		}

		// Deprecated route to the legacy interface with an explicit timeout.
		[LineNumberTable((ushort) 78), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;J)Lde/cyteren/com/rpc/services/filetransfer/RpcFileUploadService;")]
		[Obsolete]
		[java.lang.Deprecated]
		public static RpcFileUploadService createWithOldRpcInterface(string @namespace, java.lang.Class requiredAuthType, long timeout)
		{
			return new RpcFileUploadService(@namespace, requiredAuthType, timeout, true);
		}

		
		// Same as the overload above, but with the default timeout of 30000.
		[LineNumberTable((ushort) 85), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/services/filetransfer/RpcFileUploadService;")]
		[Obsolete]
		[java.lang.Deprecated]
		public static RpcFileUploadService createWithOldRpcInterface(string @namespace, java.lang.Class requiredAuthType)
		{
			return new RpcFileUploadService(@namespace, requiredAuthType, DEFAULT_RPC_CALL_TIMEOUT.longValue(), true);
		}

		
		[LineNumberTable(new byte[]
		{
			82, 110
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void register(RpcObjectRegistry registry)
		{
			// Registers the wrapper built in the constructor, the same instance that unregister
			// later passes to the registry.
			registry.registerRpcObject(fileUploadRpcObject);
		}

		
		[LineNumberTable(new byte[]
		{
			90, 109
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unregister(RpcObjectRegistry registry)
		{
			registry.unregisterRpcObject(fileUploadRpcObject);
		}

		[LineNumberTable((ushort) 35)]
		static RpcFileUploadService()
		{
			// Boxed once when the class loads; the constructors read it with longValue().
			DEFAULT_RPC_CALL_TIMEOUT = Long.valueOf(30000L);
		}
	}
}
