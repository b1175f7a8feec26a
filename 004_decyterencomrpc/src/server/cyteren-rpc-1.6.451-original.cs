/*
 * Lets RPC calls pass files by id, for methods whose RpcValueTranslation annotation turns on
 * automatic file transfer. createAutomaticFileTransferForCall inspects the method: a file-bearing
 * return type brings in a download service and file-bearing parameters an upload service, each
 * under a namespace derived from the caller's. Both paths share one RpcFileRegistry. Returned
 * files are registered with a download timeout and handed out as ids. Finished uploads are
 * registered by UploadListener with the upload timeout and resolved back to files by id. The
 * timeout and transfer listeners delete expired or transferred files according to the per-instance
 * delete flags.
 */
using System;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.services;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.com.rpc.services.filetransfer.service;


namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// Built only through createAutomaticFileTransferForCall, which returns null when the method
	/// does not enable automatic transfer. Callers must check for null before using an instance.
	/// </summary>
	public class AutomaticFileTransfer : global::java.lang.Object, FileTranslator
	{
		private static global::org.apache.commons.logging.Log log;


		/// <summary>
		/// Copied into each instance when it is constructed, so changing a default later does not
		/// affect instances that already exist.
		/// </summary>
		public static long DEFAULT_UPLOAD_TIMEOUT;


		public static long DEFAULT_DOWNLOAD_TIMEOUT;


		public static bool DEFAULT_DELETE_DOWNLOAD_FILES;


		public static bool DEFAULT_DELETE_UPLOAD_FILES;


		/// <summary>
		/// Read by DownloadListener and TimeoutListener when each event fires, so a change takes
		/// effect for later events on this instance.
		/// </summary>
		private bool deleteDownloadFiles;


		private bool deleteUploadFiles;


		/// <summary>
		/// Null when no parameter of the method needs file translation. Every method that uses it
		/// checks for null first.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService fileUploadService;


		/// <summary>
		/// Null when the return type needs no file translation. When present, it shares
		/// fileRegistry so it can serve the files registered by translateFileToFileId.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadService fileDownloadService;


		/// <summary>
		/// Holds both outgoing download entries and completed uploads; the third registerRpcFile
		/// argument tells them apart on timeout.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry fileRegistry;


		private long uploadTimeout;


		private long downloadTimeout;


		/// <summary>
		/// True only if the annotation is found and its automaticFileTransfer flag is set; a
		/// missing annotation yields false rather than an exception.
		/// </summary>
		public static bool isFileTransferEnabledForMethod(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod)
		{
			RpcValueTranslation rpcValueTranslation = (RpcValueTranslation)global::de.cyteren.com.rpc.common.ReflectionUtils.findRpcAnnotation(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueTranslation>.Value, rpcInterface, rpcMethod);
			return rpcValueTranslation != null && rpcValueTranslation.automaticFileTransfer();
		}


		/// <summary>
		/// For example, namespace "calc" gives "calc.rpcFileDownload"; the upload counterpart gives
		/// "calc.rpcFileUpload".
		/// </summary>
		public static string getFileDownloadNamespace(string @namespace)
		{
			return new global::java.lang.StringBuilder().append(@namespace).append(".rpcFileDownload").toString();
		}


		public static string getFileUploadNamespace(string @namespace)
		{
			return new global::java.lang.StringBuilder().append(@namespace).append(".rpcFileUpload").toString();
		}


		/// <summary>
		/// Registers with a null third argument, which TimeoutListener reads as an upload entry.
		/// The timeout is read now, so a later setUploadTimeout does not change entries already
		/// registered.
		/// </summary>
		private void registerUploadedFile(global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
		{
			fileRegistry.registerRpcFile(rpcFile, global::java.lang.Long.valueOf(uploadTimeout), null);
		}


		/// <summary>
		/// A null file counts as success. Callers ignore the returned result of File.delete, so a
		/// failed delete is silent apart from the debug log.
		/// </summary>
		private static bool deleteFile(global::java.io.File file)
		{
			if (file == null)
			{
				return true;
			}
			log.debug(new global::java.lang.StringBuilder().append("Deleting file ").append(file.getAbsolutePath()).append(" after file transfer").toString());
			return file.delete();
		}


		/// <summary>
		/// Throws when the annotation is absent. createAutomaticFileTransferForCall runs the same
		/// lookup through isFileTransferEnabledForMethod first, so on that path it does not throw.
		/// </summary>
		private static int getValueTranslationVersionForMethod(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod)
		{
			RpcValueTranslation rpcValueTranslation = (RpcValueTranslation)global::de.cyteren.com.rpc.common.ReflectionUtils.findRpcAnnotation(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueTranslation>.Value, rpcInterface, rpcMethod);
			if (rpcValueTranslation == null)
			{
				throw new global::java.lang.IllegalArgumentException("RPC value translation is not enabled for the given method.");
			}
			return rpcValueTranslation.version();
		}


		/// <summary>
		/// A file in the return value travels from server to client, so this result decides whether
		/// a download service is created.
		/// </summary>
		private static bool isFileTranslationRequiredForReturnType(global::java.lang.reflect.Method rpcMethod, int valueTranslationVersion)
		{
			return ValueTranslator.isFileTranslationRequiredForType(rpcMethod.getGenericReturnType(), valueTranslationVersion);
		}


		/// <summary>
		/// Any one parameter type that needs translation makes the result true. Once flag is true,
		/// the || skips the remaining checks. A method with no parameters yields false, so no
		/// upload service is created.
		/// </summary>
		private static bool isFileTranslationRequiredForParameters(global::java.lang.reflect.Method rpcMethod, int valueTranslationVersion)
		{
			bool flag = false;
			global::java.lang.reflect.Type[] genericParameterTypes = rpcMethod.getGenericParameterTypes();
			for (int i = 0; i < genericParameterTypes.Length; i++)
			{
				global::java.lang.reflect.Type genericTypes = genericParameterTypes[i];
				flag = flag || ValueTranslator.isFileTranslationRequiredForType(genericTypes, valueTranslationVersion);
			}
			return flag;
		}


		/// <summary>
		/// Copies the static defaults first. The timeout listener is attached before either service
		/// exists. The upload service is not given the registry; uploads reach it only through
		/// UploadListener.
		/// </summary>
		private AutomaticFileTransfer(string @namespace, global::java.lang.Class requiredAuthType, bool downloadFilesRequired, bool uploadFilesRequired)
		{
			deleteDownloadFiles = DEFAULT_DELETE_DOWNLOAD_FILES;
			deleteUploadFiles = DEFAULT_DELETE_UPLOAD_FILES;
			uploadTimeout = DEFAULT_UPLOAD_TIMEOUT;
			downloadTimeout = DEFAULT_DOWNLOAD_TIMEOUT;
			fileRegistry = new global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry();
			fileRegistry.addFileTimeoutListener(new TimeoutListener(this));
			if (downloadFilesRequired)
			{
				fileDownloadService = new global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadService(getFileDownloadNamespace(@namespace), requiredAuthType);
				fileDownloadService.addEventListener(new DownloadListener(this));
				fileDownloadService.setFileRegisty(fileRegistry);
			}
			else
			{
				fileDownloadService = null;
			}
			if (uploadFilesRequired)
			{
				fileUploadService = new global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadService(getFileUploadNamespace(@namespace), requiredAuthType);
				fileUploadService.addEventListener(new UploadListener(this));
			}
			else
			{
				fileUploadService = null;
			}
		}


		/// <summary>
		/// Both services are set up from the method signature. The return type decides the download
		/// service and the parameters decide the upload service. A method whose types need no file
		/// translation still gets an instance, but with neither service.
		/// </summary>
		public static global::de.cyteren.com.rpc.server.AutomaticFileTransfer createAutomaticFileTransferForCall(global::java.lang.Class rpcInterface, global::java.lang.reflect.Method rpcMethod, string @namespace, global::java.lang.Class requiredAuthType)
		{
			if (!AutomaticFileTransfer.isFileTransferEnabledForMethod(rpcInterface, rpcMethod))
			{
				return null;
			}
			int valueTranslationVersion = AutomaticFileTransfer.getValueTranslationVersionForMethod(rpcInterface, rpcMethod);
			global::de.cyteren.com.rpc.server.AutomaticFileTransfer result = new global::de.cyteren.com.rpc.server.AutomaticFileTransfer(@namespace, requiredAuthType, AutomaticFileTransfer.isFileTranslationRequiredForReturnType(rpcMethod, valueTranslationVersion), AutomaticFileTransfer.isFileTranslationRequiredForParameters(rpcMethod, valueTranslationVersion));
			return result;
		}


		/// <summary>
		/// Listeners added while the matching service is absent are dropped without notice; the
		/// same holds for the other add and remove methods of both services.
		/// </summary>
		public virtual void addFileDownloadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileDownloadService != null)
			{
				fileDownloadService.addEventListener(listener);
			}
		}


		public virtual void removeFileDownloadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileDownloadService != null)
			{
				fileDownloadService.removeEventListener(listener);
			}
		}


		public virtual void addFileUploadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileUploadService != null)
			{
				fileUploadService.addEventListener(listener);
			}
		}


		public virtual void removeFileUploadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			if (fileUploadService != null)
			{
				fileUploadService.removeEventListener(listener);
			}
		}


		public virtual void addFileTimeoutListener(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry.FileTimeoutListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			fileRegistry.addFileTimeoutListener(listener);
		}


		public virtual void removeFileTimeoutListener(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry.FileTimeoutListener listener)
		{
			global::org.apache.commons.lang.Validate.notNull(listener, "listener=null");
			fileRegistry.removeFileTimeoutListener(listener);
		}


		/// <summary>
		/// Returns zero to two services, upload first, in a new list. The caller presumably
		/// publishes them alongside the RPC service.
		/// </summary>
		public virtual global::java.util.List getRpcServices()
		{
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList(2);
			if (fileUploadService != null)
			{
				((global::java.util.List)arrayList).add(fileUploadService);
			}
			if (fileDownloadService != null)
			{
				((global::java.util.List)arrayList).add(fileDownloadService);
			}
			return arrayList;
		}


		/// <summary>
		/// A null file maps to the empty string, which translateFileIdToFile maps back to null. The
		/// file is registered with the download timeout and an Integer 1. TimeoutListener receives
		/// that Integer as remaningDownloads, so a non-null value marks a download entry.
		/// </summary>
		public virtual string translateFileToFileId(global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
		{
			if (rpcFile == null)
			{
				return "";
			}
			fileRegistry.registerRpcFile(rpcFile, global::java.lang.Long.valueOf(downloadTimeout), global::java.lang.Integer.valueOf(1));
			return rpcFile.getId();
		}


		/// <summary>
		/// Null or empty ids return null without touching the registry. Otherwise the entry is
		/// taken out through unregisterFile. An unknown or expired id throws
		/// IllegalArgumentException, and its message quotes the current upload timeout.
		/// </summary>
		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile translateFileIdToFile(string fileId)
		{
			if (global::org.apache.commons.lang.StringUtils.isEmpty(fileId))
			{
				return null;
			}
			RpcFile rpcFile = fileRegistry.unregisterFile(fileId);
			if (rpcFile == null)
			{
				throw new global::java.lang.IllegalArgumentException(new global::java.lang.StringBuilder().append("A file with the id ").append(fileId).append(" has not been uploaded or the upload has expired. Current expiration time is ").append(uploadTimeout).append("ms").toString());
			}
			return rpcFile;
		}


		public virtual long getUploadTimeout()
		{
			return uploadTimeout;
		}


		/// <summary>
		/// Only affects uploads registered after the call, because registerUploadedFile reads the
		/// field at registration time.
		/// </summary>
		public virtual void setUploadTimeout(long uploadTimeout)
		{
			this.uploadTimeout = uploadTimeout;
		}


		public virtual long getDownloadTimeout()
		{
			return downloadTimeout;
		}


		/// <summary>
		/// Only affects files registered by later translateFileToFileId calls.
		/// </summary>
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


		/// <summary>
		/// 1800000 ms is 30 minutes for both timeouts. By default uploaded files are deleted when
		/// they expire, and download files are kept.
		/// </summary>
		static AutomaticFileTransfer()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.AutomaticFileTransfer>.Value);
			DEFAULT_UPLOAD_TIMEOUT = 1800000L;
			DEFAULT_DOWNLOAD_TIMEOUT = 1800000L;
			DEFAULT_DELETE_DOWNLOAD_FILES = false;
			DEFAULT_DELETE_UPLOAD_FILES = true;
		}


		/// <summary>
		/// Deletes the served file after a download finishes or fails, but only if the owner's
		/// deleteDownloadFiles is set at that moment.
		/// </summary>
		internal sealed class DownloadListener : global::java.lang.Object, FileTransferEventListener
		{
			internal AutomaticFileTransfer owner;


			internal DownloadListener(AutomaticFileTransfer owner)
			{
				this.owner = owner;
			}


			/// <summary>
			/// Assumes the transfer carries an RpcFile. A null underlying File is tolerated by
			/// deleteFile.
			/// </summary>
			private void deleteDownloadFileIfRequested(FileTransfer fileTransfer)
			{
				if (this.owner.deleteDownloadFiles)
				{
					global::java.io.File file = fileTransfer.getRpcFile().getFile();
					AutomaticFileTransfer.deleteFile(file);
				}
			}


			public void fileTransferInitialized(FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Initialized file download: ").append(fileTransfer).toString());
				}
			}


			public void fileTransferProgress(FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Progress ").append(fileTransfer.getProgress()).append(" in file download ").append(fileTransfer.getId()).toString());
				}
			}


			/// <summary>
			/// The file is deleted on failure as well as on completion, so with deletion enabled a
			/// failed download cannot be retried from the same file.
			/// </summary>
			public void fileTransferFailed(FileTransferFailedEvent failedEvent)
			{
				AutomaticFileTransfer.log.info(new global::java.lang.StringBuilder().append("File download failded: ").append(failedEvent).toString());
				this.deleteDownloadFileIfRequested(failedEvent.getFileTransfer());
			}


			public void fileTransferCompleted(FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isDebugEnabled())
				{
					AutomaticFileTransfer.log.debug(new global::java.lang.StringBuilder().append("Completed download: ").append(fileTransfer).toString());
				}
				this.deleteDownloadFileIfRequested(fileTransfer);
			}
		}


		/// <summary>
		/// Receives registry expirations. The remaining-downloads argument is null for entries from
		/// registerUploadedFile and non-null for those from translateFileToFileId.
		/// </summary>
		internal sealed class TimeoutListener : global::java.lang.Object, RpcFileRegistry.FileTimeoutListener
		{
			internal AutomaticFileTransfer owner;


			internal TimeoutListener(AutomaticFileTransfer owner)
			{
				this.owner = owner;
			}


			public void fileRemvedByTimeout(RpcFile rpcFile, global::java.lang.Integer remaningDownloads)
			{
				// A null count marks an upload entry. If such an entry expires while
				// deleteUploadFiles is false, the file is kept; deleteDownloadFiles applies only
				// to download entries.
				if (remaningDownloads == null && this.owner.deleteUploadFiles)
				{
					AutomaticFileTransfer.deleteFile(rpcFile.getFile());
					return;
				}
				if (remaningDownloads != null && this.owner.deleteDownloadFiles)
				{
					AutomaticFileTransfer.deleteFile(rpcFile.getFile());
				}
			}
		}


		/// <summary>
		/// Bridges the upload service to the registry: only a completed upload becomes resolvable
		/// through translateFileIdToFile.
		/// </summary>
		internal sealed class UploadListener : global::java.lang.Object, FileTransferEventListener
		{
			internal AutomaticFileTransfer owner;


			internal UploadListener(AutomaticFileTransfer owner)
			{
				this.owner = owner;
			}


			public void fileTransferInitialized(FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Initialized file upload: ").append(fileTransfer).toString());
				}
			}


			public void fileTransferProgress(FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isTraceEnabled())
				{
					AutomaticFileTransfer.log.trace(new global::java.lang.StringBuilder().append("Progress ").append(fileTransfer.getProgress()).append(" in file upload ").append(fileTransfer.getId()).toString());
				}
			}


			/// <summary>
			/// Failure is only logged. Nothing is registered, so the file is not tracked by the
			/// registry and no timeout will delete it.
			/// </summary>
			public void fileTransferFailed(FileTransferFailedEvent failedEvent)
			{
				AutomaticFileTransfer.log.info(new global::java.lang.StringBuilder().append("File upload failded: ").append(failedEvent).toString());
			}


			public void fileTransferCompleted(FileTransfer fileTransfer)
			{
				if (AutomaticFileTransfer.log.isDebugEnabled())
				{
					AutomaticFileTransfer.log.debug(new global::java.lang.StringBuilder().append("Completed file upload: ").append(fileTransfer).toString());
				}
				// Registration starts the upload timeout. The client must use the id in a call
				// before it expires; after that the id is rejected and, by default, the file is
				// deleted.
				this.owner.registerUploadedFile(fileTransfer.getRpcFile());
			}
		}
	}
}
