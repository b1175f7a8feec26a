/*
 * Decides for each RPC method whether file parameters and return values travel through separate
 * upload and download services, and creates those services only when needed.
 * createAutomaticFileTransferForCall reads the method's RpcValueTranslation annotation and
 * inspects its parameter and return types to pick which services to build. Outgoing files are
 * registered in one RpcFileRegistry by translateFileToFileId, and that registry is also handed to
 * the download service. Uploaded files are registered by UploadListener when an upload completes
 * and are looked up by id in translateFileIdToFile. Registry timeouts and transfer events come
 * back through the nested listeners, which delete files on disk according to the two delete flags.
 */
using System;
using _Cl = IKVM.Attributes;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// Per-call file translator holding an optional upload service, an optional download service
	/// and the registry that maps file ids to RpcFile objects for both directions.
	/// </summary>
	[_Cl.Implements(new string[] { "de.cyteren.com.rpc.common.valuetranslation.FileTranslator" })]
	public class AutomaticFileTransfer : global::java.lang.Object, global::de.cyteren.com.rpc.common.valuetranslation.FileTranslator
	{
		[_Cl.Modifiers(_Cl.Modifiers.Private | _Cl.Modifiers.Static | _Cl.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		// Defaults are copied into each instance by the constructor, so changing these statics
		// affects only instances created afterwards; the static constructor sets both timeouts to
		// 1800000, which the error message in translateFileIdToFile reports in ms (30 minutes).
		public static long DEFAULT_UPLOAD_TIMEOUT;
		public static long DEFAULT_DOWNLOAD_TIMEOUT;
		// By default, downloaded files are kept on disk and uploaded files are deleted when they
		// expire unclaimed.
		public static bool DEFAULT_DELETE_DOWNLOAD_FILES;
		public static bool DEFAULT_DELETE_UPLOAD_FILES;
		private bool deleteDownloadFiles;
		private bool deleteUploadFiles;

		[_Cl.Modifiers(_Cl.Modifiers.Private | _Cl.Modifiers.Final)]
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService fileUploadService;

		[_Cl.Modifiers(_Cl.Modifiers.Private | _Cl.Modifiers.Final)]
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadService fileDownloadService;

		// Shared by both directions: download entries are registered with type 1 and upload
		// entries with a null type, and TimeoutListener uses that type to tell them apart.
		[_Cl.Modifiers(_Cl.Modifiers.Private | _Cl.Modifiers.Final)]
		private global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry fileRegistry;
		private long uploadTimeout;
		private long downloadTimeout;

		// True only when an RpcValueTranslation annotation is found for the method or its
		// interface and that annotation enables automaticFileTransfer; a missing annotation gives
		// false rather than an exception.
		[_Cl.LineNumberTable(new byte[] { 160, 117, 178, 131, 201 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[_Cl.SignatureAttribute("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)Z")]
		public static bool isFileTransferEnabledForMethod(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod)
		{
			global::de.cyteren.com.rpc.annotation.RpcValueTranslation rpcValueTranslation = (global::de.cyteren.com.rpc.annotation.RpcValueTranslation)global::de.cyteren.com.rpc.common.ReflectionUtils.findRpcAnnotation(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueTranslation>.Value, rpcInterface, rpcMethod);
			return rpcValueTranslation != null && rpcValueTranslation.automaticFileTransfer();
		}

		// Appends a fixed suffix to the caller's namespace, so "files" becomes
		// "files.rpcFileDownload"; the download service is registered under this derived name.
		[_Cl.LineNumberTable(177)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getFileDownloadNamespace(string @namespace)
		{
			return new global::java.lang.StringBuilder().append(@namespace).append(".rpcFileDownload").toString();
		}

		[_Cl.LineNumberTable(182)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getFileUploadNamespace(string @namespace)
		{
			return new global::java.lang.StringBuilder().append(@namespace).append(".rpcFileUpload").toString();
		}

		// Uploaded files are stored with the upload timeout and a null type, which routes their
		// expiry to the upload branch of TimeoutListener.
		[_Cl.LineNumberTable(new byte[] { 160, 165, 120 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void registerUploadedFile(global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
		{
			fileRegistry.registerRpcFile(rpcFile, global::java.lang.Long.valueOf(uploadTimeout), null);
		}

		// A null file counts as success and returns true; otherwise the result of File.delete is
		// returned, and every caller in this class ignores it.
		[_Cl.LineNumberTable(new byte[] { 161, 56, 131, 130, 127, 20 })]
		[_Cl.Modifiers(_Cl.Modifiers.Private | _Cl.Modifiers.Static | _Cl.Modifiers.Final)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool deleteFile(global::java.io.File file)
		{
			if (file == null)
			{
				return true;
			}
			else
			{
				log.debug(new global::java.lang.StringBuilder().append("Deleting file ").append(file.getAbsolutePath()).append(" after file transfer").toString());
				return file.delete();
			}
		}

		// Throws IllegalArgumentException when no annotation is found;
		// createAutomaticFileTransferForCall calls it only after isFileTransferEnabledForMethod
		// has confirmed an annotation exists, so that path never throws here.
		[_Cl.LineNumberTable(new byte[] { 160, 132, 178, 131, 201 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[_Cl.SignatureAttribute("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)I")]
		private static int getValueTranslationVersionForMethod(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod)
		{
			global::de.cyteren.com.rpc.annotation.RpcValueTranslation rpcValueTranslation = (global::de.cyteren.com.rpc.annotation.RpcValueTranslation)global::de.cyteren.com.rpc.common.ReflectionUtils.findRpcAnnotation(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueTranslation>.Value, rpcInterface, rpcMethod);
			if (rpcValueTranslation != null)
			{
				return rpcValueTranslation.version();
			}
			else
			{
				string message = "RPC value translation is not enabled for the given method.";
				throw new global::java.lang.IllegalArgumentException(message);
			}
		}

		// A file-bearing return value means files flow from server to client, so this decides
		// whether a download service is needed.
		[_Cl.LineNumberTable(261)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool isFileTranslationRequiredForReturnType(global::java.lang.reflect.Method rpcMethod, int version)
		{
			return global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator.isFileTranslationRequiredForType(rpcMethod.getGenericReturnType(), version);
		}

		// Returns false for a method with no parameters; once one type needs translation, the
		// short-circuit || skips the check for the remaining types.
		[_Cl.LineNumberTable(new byte[] { 160, 152, 130, 149, 18, 230, 70 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool isFileTranslationRequiredForParameters(global::java.lang.reflect.Method rpcMethod, int version)
		{
			bool required = false;
			global::java.lang.reflect.Type[] types = rpcMethod.getGenericParameterTypes();
			int len = types.Length;
			for (int i = 0; i < len; i++)
			{
				global::java.lang.reflect.Type type = types[i];
				required = required || global::de.cyteren.com.rpc.common.valuetranslation.ValueTranslator.isFileTranslationRequiredForType(type, version);
			}
			return required;
		}

		// Private so that instances come only from createAutomaticFileTransferForCall, which has
		// already worked out which directions the method needs.
		[_Cl.LineNumberTable(new byte[] { 159, 119, 166, 232, 30, 139, 235, 72, 139, 235, 87, 107, 146, 131, 119, 114, 211, 167, 131, 119, 212, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[_Cl.SignatureAttribute("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;ZZ)V")]
		private AutomaticFileTransfer(string @namespace, global::java.lang.Class requiredAuthType, bool downloadTransfer, bool uploadTransfer)
		{
			deleteDownloadFiles = DEFAULT_DELETE_DOWNLOAD_FILES;
			deleteUploadFiles = DEFAULT_DELETE_UPLOAD_FILES;
			uploadTimeout = DEFAULT_UPLOAD_TIMEOUT;
			downloadTimeout = DEFAULT_DOWNLOAD_TIMEOUT;
			// The registry and its timeout listener must exist before the download service is
			// built, because setFileRegisty hands over this same instance.
			fileRegistry = new global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry();
			fileRegistry.addFileTimeoutListener(new global::de.cyteren.com.rpc.server.AutomaticFileTransfer.TimeoutListener(this));
			if (downloadTransfer)
			{
				fileDownloadService = new global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadService(getFileDownloadNamespace(@namespace), requiredAuthType);
				fileDownloadService.addEventListener(new global::de.cyteren.com.rpc.server.AutomaticFileTransfer.DownloadListener(this));
				fileDownloadService.setFileRegisty(fileRegistry);
			}
			else
			{
				// Null marks the direction as unused; the listener add/remove methods and
				// getRpcServices check for null instead of failing.
				fileDownloadService = null;
			}
			if (uploadTransfer)
			{
				fileUploadService = new global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService(getFileUploadNamespace(@namespace), requiredAuthType);
				// The upload service gets no registry; completed uploads reach the registry only
				// through UploadListener calling registerUploadedFile.
				fileUploadService.addEventListener(new global::de.cyteren.com.rpc.server.AutomaticFileTransfer.UploadListener(this));
			}
			else
			{
				fileUploadService = null;
			}
		}

		// Returns null when automatic file transfer is not enabled for the method, so callers must
		// check before using the result; otherwise the instance may still have neither service if
		// no parameter or return type needs file translation.
		[_Cl.LineNumberTable(new byte[] { 30, 137, 104, 104, 104, 204 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[_Cl.SignatureAttribute("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/AutomaticFileTransfer;")]
		public static global::de.cyteren.com.rpc.server.AutomaticFileTransfer createAutomaticFileTransferForCall(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, string @namespace, global::java.lang.Class requiredAuthType)
		{
			if (isFileTransferEnabledForMethod(rpcInterface, rpcMethod))
			{
				int version = getValueTranslationVersionForMethod(rpcInterface, rpcMethod);
				bool downloadRequired = isFileTranslationRequiredForReturnType(rpcMethod, version);
				bool uploadRequired = isFileTranslationRequiredForParameters(rpcMethod, version);
				return new global::de.cyteren.com.rpc.server.AutomaticFileTransfer(@namespace, requiredAuthType, downloadRequired, uploadRequired);
			}
			else
			{
				return null;
			}
		}

		// Rejects a null listener even when no download service exists, in which case the listener
		// is silently not registered.
		[_Cl.LineNumberTable(new byte[] { 73, 139, 136, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addFileDownloadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileDownloadService != null)
			{
				fileDownloadService.addEventListener(listener);
			}
		}

		[_Cl.LineNumberTable(new byte[] { 83, 139, 136, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeFileDownloadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileDownloadService != null)
			{
				fileDownloadService.removeEventListener(listener);
			}
		}

		[_Cl.LineNumberTable(new byte[] { 93, 139, 136, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addFileUploadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileUploadService != null)
			{
				fileUploadService.addEventListener(listener);
			}
		}

		[_Cl.LineNumberTable(new byte[] { 103, 139, 136, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeFileUploadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileUploadService != null)
			{
				fileUploadService.removeEventListener(listener);
			}
		}

		// Unlike the upload and download listeners, timeout listeners always register, because the
		// registry exists regardless of which directions are enabled.
		[_Cl.LineNumberTable(new byte[] { 113, 139, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addFileTimeoutListener(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry.FileTimeoutListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			fileRegistry.addFileTimeoutListener(listener);
		}

		[_Cl.LineNumberTable(new byte[] { 120, 139, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeFileTimeoutListener(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry.FileTimeoutListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			fileRegistry.removeFileTimeoutListener(listener);
		}

		// Holds zero to two services, with upload before download; an empty list means this
		// instance adds nothing to publish.
		[_Cl.LineNumberTable(new byte[] { 160, 73, 103, 136, 141, 136, 141 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[_Cl.SignatureAttribute("()Ljava/util/List<Lde/cyteren/com/rpc/services/RpcService;>;")]
		public virtual global::java.util.List getRpcServices()
		{
			global::java.util.ArrayList services = new global::java.util.ArrayList(2);
			if (fileUploadService != null)
			{
				((global::java.util.List)services).add(fileUploadService);
			}
			if (fileDownloadService != null)
			{
				((global::java.util.List)services).add(fileDownloadService);
			}
			return services;
		}

		// Outgoing direction: a null file becomes the empty string, which translateFileIdToFile
		// turns back into null. A real file is registered with the download timeout and type 1,
		// and its id is what goes over the wire.
		[_Cl.LineNumberTable(new byte[] { 160, 91, 137, 125 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string translateFileToFileId(global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
		{
			if (rpcFile == null)
			{
				return "";
			}
			else
			{
				fileRegistry.registerRpcFile(rpcFile, global::java.lang.Long.valueOf(downloadTimeout), global::java.lang.Integer.valueOf(1));
				return rpcFile.getId();
			}
		}

		// Incoming direction: an empty or null id gives null. Otherwise the file is taken from the
		// registry by id, and an unknown or expired id raises IllegalArgumentException instead of
		// returning null.
		[_Cl.LineNumberTable(new byte[] { 160, 103, 138, 109, 131, 223, 37 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile translateFileIdToFile(string fileId)
		{
			if (global::org.apache.commons.lang.StringUtils.isEmpty(fileId))
			{
				return null;
			}
			else
			{
				global::de.cyteren.com.rpc.services.filetransfer.RpcFile file = fileRegistry.unregisterFile(fileId);
				if (file == null)
				{
					// The message always reports the upload timeout, because ids reaching this
					// method are expected to come from uploads.
					string message = new global::java.lang.StringBuilder().append("A file with the id ").append(fileId).append(" has not been uploaded or the upload has expired. Current expiration time is ").append(uploadTimeout).append("ms").toString();
					throw new global::java.lang.IllegalArgumentException(message);
				}
				return file;
			}
		}

		public virtual long getUploadTimeout()
		{
			return uploadTimeout;
		}

		// Only files registered after this call pick up the new value, since each registration
		// reads the timeout at the moment it is made.
		public virtual void setUploadTimeout(long uploadTimeout)
		{
			this.uploadTimeout = uploadTimeout;
		}

		public virtual long getDownloadTimeout()
		{
			return downloadTimeout;
		}

		public virtual void setDownloadTimeout(long downloadTimeout)
		{
			this.downloadTimeout = downloadTimeout;
		}

		public virtual bool getDeleteDownloadFiles()
		{
			return deleteDownloadFiles;
		}

		public virtual void setDeleteDownloadFiles(bool deleteDownloadFiles)
		{
			this.deleteDownloadFiles = deleteDownloadFiles;
		}

		public virtual bool getDeleteUploadFiles()
		{
			return deleteUploadFiles;
		}

		public virtual void setDeleteUploadFiles(bool deleteUploadFiles)
		{
			this.deleteUploadFiles = deleteUploadFiles;
		}

		// Runs once before first use of the class and sets the logger and the defaults that every
		// constructor call copies.
		[_Cl.LineNumberTable(new byte[] { 159, 179, 239, 70, 235, 70, 235, 69, 230, 69 })]
		static AutomaticFileTransfer()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.AutomaticFileTransfer>.Value);
			DEFAULT_UPLOAD_TIMEOUT = 1800000L;
			DEFAULT_DOWNLOAD_TIMEOUT = 1800000L;
			DEFAULT_DELETE_DOWNLOAD_FILES = false;
			DEFAULT_DELETE_UPLOAD_FILES = true;
		}

		// Called by the registry when an entry expires; deletes the expired file's disk copy only
		// if the delete flag for its direction is set.
		[_Cl.Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry$FileTimeoutListener" })]
		[_Cl.InnerClass(null, _Cl.Modifiers.Private)]
		[_Cl.SourceFile("AutomaticFileTransfer.java")]
		internal sealed class TimeoutListener : global::java.lang.Object, de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry.FileTimeoutListener
		{
			[_Cl.Modifiers(_Cl.Modifiers.Final | _Cl.Modifiers.Synthetic)]
			internal global::de.cyteren.com.rpc.server.AutomaticFileTransfer transfer;

			[_Cl.LineNumberTable(282)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal TimeoutListener(global::de.cyteren.com.rpc.server.AutomaticFileTransfer automaticFileTransfer)
			{
				transfer = automaticFileTransfer;
			}

			[_Cl.LineNumberTable(new byte[] { 160, 173, 144, 108, 193, 141, 108, 129 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileRemvedByTimeout(global::de.cyteren.com.rpc.services.filetransfer.RpcFile expiredFile, global::java.lang.Integer type)
			{
				// A null type means the entry came from registerUploadedFile; download entries
				// carry type 1 and go to the branch below.
				if (type == null)
				{
					if (transfer.deleteUploadFiles)
					{
						AutomaticFileTransfer.deleteFile(expiredFile.getFile());
					}
					return;
				}
				if (transfer.deleteDownloadFiles)
				{
					AutomaticFileTransfer.deleteFile(expiredFile.getFile());
				}
			}
		}

		// Logs download progress and deletes the served file after a download either completes or
		// fails, but only when deleteDownloadFiles is set.
		[_Cl.Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener" })]
		[_Cl.InnerClass(null, _Cl.Modifiers.Private)]
		[_Cl.SourceFile("AutomaticFileTransfer.java")]
		internal sealed class DownloadListener : global::java.lang.Object, de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener
		{
			[_Cl.Modifiers(_Cl.Modifiers.Final | _Cl.Modifiers.Synthetic)]
			internal global::de.cyteren.com.rpc.server.AutomaticFileTransfer transfer;

			[_Cl.LineNumberTable(335)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal DownloadListener(global::de.cyteren.com.rpc.server.AutomaticFileTransfer automaticFileTransfer)
			{
				transfer = automaticFileTransfer;
			}

			// The flag is read when the event arrives, so changing it on the owning instance takes
			// effect for transfers still in progress.
			[_Cl.LineNumberTable(new byte[] { 161, 0, 141, 108, 135 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void deleteDownloadFileIfRequested(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				if (transfer.deleteDownloadFiles)
				{
					global::java.io.File file = fileTransfer.getRpcFile().getFile();
					AutomaticFileTransfer.deleteFile(file);
				}
			}

			[_Cl.LineNumberTable(new byte[] { 160, 225, 140, 159, 5 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferInitialized(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				// The trace check avoids building the message string when trace logging is off.
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Initialized file download: ").append(fileTransfer).toString());
				}
			}

			[_Cl.LineNumberTable(new byte[] { 160, 233, 140, 159, 31 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferProgress(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Progress ").append(fileTransfer.getProgress()).append(" in file download ").append(fileTransfer.getId()).toString());
				}
			}

			// A failed download is cleaned up the same way as a completed one, so with the flag
			// set the file is gone even though the client may not have received it.
			[_Cl.LineNumberTable(new byte[] { 160, 241, 127, 5, 108 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferFailed(global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedEvent failedEvent)
			{
				AutomaticFileTransfer.log.info(new global::java.lang.StringBuilder().append("File download failded: ").append(failedEvent).toString());
				deleteDownloadFileIfRequested(failedEvent.getFileTransfer());
			}

			[_Cl.LineNumberTable(new byte[] { 160, 247, 140, 159, 5, 103 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferCompleted(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isDebugEnabled())
				{
					AutomaticFileTransfer.log.debug(new global::java.lang.StringBuilder().append("Completed download: ").append(fileTransfer).toString());
				}
				deleteDownloadFileIfRequested(fileTransfer);
			}
		}

		// Logs upload progress and, on completion, registers the uploaded file so that
		// translateFileIdToFile can find it by id.
		[_Cl.SourceFile("AutomaticFileTransfer.java")]
		[_Cl.Implements(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener" })]
		[_Cl.InnerClass(null, _Cl.Modifiers.Private)]
		internal sealed class UploadListener : global::java.lang.Object, de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener
		{
			[_Cl.Modifiers(_Cl.Modifiers.Final | _Cl.Modifiers.Synthetic)]
			internal global::de.cyteren.com.rpc.server.AutomaticFileTransfer transfer;

			[_Cl.LineNumberTable(302)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal UploadListener(global::de.cyteren.com.rpc.server.AutomaticFileTransfer automaticFileTransfer)
			{
				transfer = automaticFileTransfer;
			}

			[_Cl.LineNumberTable(new byte[] { 160, 192, 140, 159, 5 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferInitialized(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Initialized file upload: ").append(fileTransfer).toString());
				}
			}

			[_Cl.LineNumberTable(new byte[] { 160, 200, 140, 159, 31 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferProgress(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Progress ").append(fileTransfer.getProgress()).append(" in file upload ").append(fileTransfer.getId()).toString());
				}
			}

			// A failed upload is only logged: nothing was registered, so nothing here deletes a
			// partial file.
			[_Cl.LineNumberTable(new byte[] { 160, 208, 127, 5 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferFailed(global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedEvent failedEvent)
			{
				AutomaticFileTransfer.log.info(new global::java.lang.StringBuilder().append("File upload failded: ").append(failedEvent).toString());
			}

			[_Cl.LineNumberTable(new byte[] { 160, 213, 140, 159, 5, 113 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void fileTransferCompleted(global::de.cyteren.com.rpc.services.filetransfer.FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isDebugEnabled())
				{
					AutomaticFileTransfer.log.debug(new global::java.lang.StringBuilder().append("Completed file upload: ").append(fileTransfer).toString());
				}
				// Without this registration the uploaded file's id would be unknown, and
				// translateFileIdToFile would throw for it.
				transfer.registerUploadedFile(fileTransfer.getRpcFile());
			}
		}
	}
}
