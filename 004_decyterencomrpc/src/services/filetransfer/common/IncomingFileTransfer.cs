/*
 * Receives a file as a sequence of hashed blocks into a temporary file and verifies the result.
 * The calls go in order: initializeTransfer, then receiveBlock for each FileBlock, then
 * completeTransfer with the FileEnd. Each block's hash is checked with transferDigest, while
 * IncomingFile keeps a second, running digest of everything written, which is compared with the
 * FileEnd digest. Any failure goes through failAndThrow, whose cleanUpOnAbort deletes the
 * temporary file and detaches it from the RpcFile.
 */
using System.Runtime.CompilerServices;
namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public partial class IncomingFileTransfer : global::de.cyteren.com.rpc.services.filetransfer.common.FileTransferBase
	{
		/// <summary>
		/// Created with the transfer; initializeFileIO opens it.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile incomingFile;
		/// <summary>
		/// Per-block digest for the chosen hash method; digest() resets it, so each block is hashed
		/// on its own.
		/// </summary>
		private global::java.security.MessageDigest transferDigest;
		public IncomingFileTransfer(string id, global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod, global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener eventListener, bool isServerFile) : base(id, rpcFile, hashMethod, eventListener, isServerFile)
		{
			this.incomingFile = new global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			190,
			102,
			102,
			104
		})]
		public virtual void initializeTransfer()
		{
			// Runs the listener notification and the change to IN_PROGRESS first; if that throws,
			// no digest or file is created.
			base.initialize();
			this.initializeTransferDigest();
			this.initializeFileIO();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			34,
			103,
			185,
			172,
			140,
			147,
			172,
			131,
			182,
			180,
			196,
			255,
			0,
			70,
			226,
			60,
			130,
			255,
			14,
			69,
			104,
			102
		})]
		public virtual void receiveBlock(global::de.cyteren.com.rpc.services.filetransfer.common.FileBlock fileTransferBlock)
		{
			byte[] data = fileTransferBlock.getData();
			// The block's hash covers all received bytes, including any that are later trimmed as
			// excess.
			if (!global::java.util.Arrays.equals(this.transferDigest.digest(data), fileTransferBlock.getBlockDigest()))
			{
				this.failAndThrow(4, "Hash digest of incoming data is incorrect.");
			}
			long size = this.incomingFile.getSize();
			// The file is already full, so any further block is rejected with code 4.
			if (size == this.getRpcFile().getFileInfo().getFileSize())
			{
				this.failAndThrow(4, "Incomming excessive data.");
			}
			int num = data.Length;
			// Trims the last block to what the file still needs; for example, with a size of 1000,
			// 900 bytes written and a 256-byte block, only 100 bytes are written.
			if (size + (long)num > this.getRpcFile().getFileInfo().getFileSize())
			{
				num = (int)(this.getRpcFile().getFileInfo().getFileSize() - size);
			}
			// An empty block writes nothing but still reaches the byte count and the progress
			// signal.
			if (num > 0)
			{
				try
				{
					this.incomingFile.write(data, num);
				}
				catch (global::java.io.IOException cause)
				{
					this.failAndThrow(6, new global::java.lang.StringBuilder().append("Error writing to file ").append(this.incomingFile.getName()).toString(), cause);
				}
			}
			this.incrementTransferredBytes((long)num);
			// If a cancel or timeout has been recorded in the meantime, this throws and stops the
			// transfer.
			this.signalProgress();
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			75,
			162,
			254,
			69,
			226,
			61,
			129,
			173,
			152,
			172,
			157,
			172,
			142,
			204,
			102
		})]
		public virtual void completeTransfer(global::de.cyteren.com.rpc.services.filetransfer.common.FileEnd fileTransferEnd)
		{
			byte[] array = null;
			try
			{
				// Closed first because the whole-file digest is final only once the stream has
				// been flushed and closed.
				array = this.incomingFile.closeAndComputeDigest();
			}
			catch (global::java.io.IOException cause)
			{
				this.failAndThrow(6, "Error closing file.", cause);
			}
			// Three checks follow, on the counted bytes, the size on disk and the whole-file
			// digest; any mismatch fails with code 4 and deletes the file.
			if (this.getTransferredBytes() < this.getRpcFile().getFileInfo().getFileSize())
			{
				this.failAndThrow(4, "File ransfer finished on incomplete file.");
			}
			if (this.incomingFile.getSize() != this.getRpcFile().getFileInfo().getFileSize())
			{
				this.failAndThrow(4, "Transferred file has not the expected size.");
			}
			// The running digest covers only the bytes actually written after trimming, that is,
			// exactly the declared file size.
			if (!global::java.util.Arrays.equals(array, fileTransferEnd.getFileDigest()))
			{
				this.failAndThrow(4, "Hash digest of transferred file is incorrect.");
			}
			// On success, the RpcFile keeps pointing at the temporary file set in
			// initializeFileIO.
			this.complete();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			7,
			255,
			9,
			70,
			226,
			60,
			129,
			173
		})]
		private void initializeTransferDigest()
		{
			try
			{
				// The enum constant's name serves as the algorithm name, so MD5 becomes "MD5".
				this.transferDigest = global::java.security.MessageDigest.getInstance(this.getHashMethod().name());
			}
			catch (global::java.security.NoSuchAlgorithmException cause)
			{
				this.failAndThrow(6, "Could not create message digest for data transfer.", cause);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			20,
			159,
			7,
			255,
			14,
			70,
			226,
			60,
			129,
			191,
			8
		})]
		private void initializeFileIO()
		{
			try
			{
				// The temp file is named after the remote file name, and the same hash method
				// drives the whole-file digest.
				this.incomingFile.openWithDigestNameAndDesiredName(this.getHashMethod().name(), this.getRpcFile().getFileInfo().getFileName());
				this.getRpcFile().setFile(this.incomingFile.getFile());
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception cause = global::ikvm.runtime.Util.mapException(ex) as global::java.lang.Exception;
				// Throwables that map to something other than java.lang.Exception, such as Errors,
				// are rethrown unchanged; all others become a code-6 failure.
				if (cause == null)
				{
					throw;
				}
				this.failAndThrow(6, new global::java.lang.StringBuilder().append("Could not open temporary file for writing for incoming RPC file ").append(this.getRpcFile()).toString(), cause);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			107,
			107,
			110
		})]
		protected internal override void cleanUpOnAbort()
		{
			// Deletes the partial temp file and clears the RpcFile's reference, so nothing points
			// at the removed file.
			this.incomingFile.deleteSilently();
			this.getRpcFile().setFile(null);
		}
	}
}
