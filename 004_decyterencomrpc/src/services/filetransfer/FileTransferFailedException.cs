/*
 * Represents a failed file transfer as a Java-style exception. It stores an integer error code and
 * the FileTransfer that failed, next to the usual message and optional cause. It also implements
 * FileTransferFailedEvent, so one object serves as both the thrown exception and the failure event
 * handed to listeners. The event interface's getMessage and getCause go through the Throwable
 * helpers, so both views report the same message and cause.
 */
using System;
namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.Implements(new global::System.String[] {
		"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedEvent"
	})]
	[global::System.Serializable]
	public class FileTransferFailedException : global::java.lang.Exception, FileTransferFailedEvent
	{
		private const long serialVersionUID = -2573740260041251353L;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int _code;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private FileTransfer _fileTransfer;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 174, 105, 103, 103 })]
		public FileTransferFailedException(int errorCode, FileTransfer file, string message) : base(message)
		{
			_code = errorCode;
			_fileTransfer = file;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 107, 103, 103 })]
		public FileTransferFailedException(int errorCode, FileTransfer file, string message, global::System.Exception cause) : base(message, cause)
		{
			_code = errorCode;
			_fileTransfer = file;
		}
		public virtual FileTransfer getFileTransfer()
		{
			return _fileTransfer;
		}
		public virtual int getCode()
		{
			return _code;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 22, 103, 131, 194 })]
		public virtual global::System.Exception getReasonThrowable()
		{
			global::System.Exception throwable = java.lang.Throwable.instancehelper_getCause(this);
			if (throwable == null)
			{
				return this;
			}
			return throwable;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(86)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder().append("FileTransferFailedException [_code=").append(_code).append(", _fileTransfer=").append(_fileTransfer)
																																								.append("]")
																																								.toString();
		}
		[global::IKVM.Attributes.HideFromJava]
		global::System.String FileTransferFailedEvent.getMessage()
		{
			return java.lang.Throwable.instancehelper_getMessage(this);
		}
		[global::IKVM.Attributes.HideFromJava]
		global::System.Exception FileTransferFailedEvent.getCause()
		{
			return java.lang.Throwable.instancehelper_getCause(this);
		}
		[global::IKVM.Attributes.HideFromJava]
		protected FileTransferFailedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
