/*
 * Sends a local file in fixed-size blocks. It keeps a count of bytes sent and a digest for each
 * block, and the open file computes a whole-file digest while it is read. The caller must call
 * initializeTransfer first, then getBlockToSend until the file size recorded in the RpcFile has
 * been sent, then getEndToSend, and finally completeTransfer. An abort goes through cleanUpOnAbort
 * instead. The public operations are synchronized on the instance, so a block read cannot
 * interleave with closing the file.
 */
using java.io;
using java.lang;
using java.security;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[Modifiers(Modifiers.Public)]
	public class OutgoingFileTransfer : FileTransferBase
	{
		// Blocks are sent in the size of the buffer the file is read through.
		public OutgoingFileTransfer(string id, RpcFile rpcFile, FileTransfer.HashMethod hashMethod, FileTransferEventListener eventListener, bool isServerFile) : base(id, rpcFile, hashMethod, eventListener, isServerFile)
		{
			// dataBuffer is sized from this value once, so changing BUFFER_SIZE after construction
			// does not change the block size.
			BUFFER_SIZE = 8192;
			outgoingFile = new OutgoingFile();
			dataBuffer = new byte[BUFFER_SIZE];
		}

		[LineNumberTable(new byte[] { 159, 183, 102, 102, 103 }), Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" }), MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void initializeTransfer(File file)
		{
			// The base state is set up first, then the digest, then the file. initializeFileIO
			// then checks the opened file's size against the declared size.
			initialize();
			initializeTransferDigest();
			initializeFileIO(file);
		}

		[LineNumberTable(new byte[] { 27, 152, 172, 162, 255, 5, 70, 226, 60, 129, 191, 13, 191, 9, 191, 12, 104, 114 }), Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" }), MethodImpl(MethodImplOptions.Synchronized)]
		public virtual FileBlock getBlockToSend()
		{
			// With a 20000-byte file and an 8192-byte buffer, three calls succeed, reading 8192,
			// 8192 and 3616 bytes. A fourth call finds 20000 bytes counted and fails here.
			if (getTransferredBytes() >= getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(4, "Cannot read more data from file, everything has been sent.");
			}

			int size = 0;
			try
			{
				size = outgoingFile.read(dataBuffer);
			}
			catch (IOException ex)
			{
				failAndThrow(6, "Could not read from outgoing file " + outgoingFile.getName(), (System.Exception)ex);
			}

			// A short read is accepted only if it brings the count exactly up to the file size. An
			// empty read, or a short read that leaves bytes outstanding, fails the transfer.
			if (size == 0 || (size < dataBuffer.Length && getTransferredBytes() + size < getRpcFile().getFileInfo().getFileSize()))
			{
				failAndThrow(4, "Cannot read remaining data to send from file " + outgoingFile.getName());
			}

			incrementTransferredBytes(size);
			var digest = transferDigest.digest(dataBuffer);

			return new FileBlock(dataBuffer, digest);
		}

		[LineNumberTable(new byte[] { 55, 152, 172, 162, 254, 70, 226, 60, 129, 191, 13 }), Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" }), MethodImpl(MethodImplOptions.Synchronized)]
		public virtual FileEnd getEndToSend()
		{
			// Refuses to end while any declared byte is unsent, so the whole-file digest is only
			// taken after the full declared size has been read.
			if (getTransferredBytes() < getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(4, "Trying to end transfer before everything has been sent.");
			}

			byte[] array = null;
			try
			{
				array = outgoingFile.closeAndComputeDigest();
			}
			catch (IOException ex)
			{
				failAndThrow(6, "Could not close outgoing file " + outgoingFile.getName(), (System.Exception)ex);
			}

			return new FileEnd(array);
		}

		[LineNumberTable(new byte[] { 75, 102, 102 }), MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void completeTransfer()
		{
			cleanUp();
			complete();
		}

        [LineNumberTable(new byte[] { 16, 255, 9, 70, 226, 60, 129, 173 }), Throws(new string[] { "de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException" })]
        private void initializeTransferDigest()
        {
            try
            {
                transferDigest = MessageDigest.getInstance(getHashMethod().name());
            }
            catch (NoSuchAlgorithmException ex)
            {
                failAndThrow(6, "Could not create message digest for data transfer.", (System.Exception)ex);
            }
        }

        [LineNumberTable(new byte[] { 0, 255, 15, 70, 226, 60, 129, 191, 8, 191, 70 }), Throws(new string[]
		{
			"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException"
		})]
		private void initializeFileIO(File file)
		{
			try
			{
				outgoingFile.openWithDigestName(getHashMethod().name(), file);
			}
			catch (Exception ex)
			{
				failAndThrow(6, "Could not open file for reading " + file.getAbsolutePath(), (System.Exception)ex);
			}

			// A size mismatch throws IllegalArgumentException from commons-lang rather than going
			// through failAndThrow.
			org.apache.commons.lang.Validate.isTrue(outgoingFile.getSize() == getRpcFile().getFileInfo().getFileSize(), "Illegal file size. Expected " + getRpcFile().getFileInfo().getFileSize() + " but actual " + outgoingFile.getSize());
		}

		[LineNumberTable(new byte[] { 92, 107, 103 })]
		private void cleanUp()
		{
			outgoingFile.closeSilently();
			dataBuffer = null;
		}

		[LineNumberTable((ushort)131)]
		public virtual File getFile()
		{
			return outgoingFile.getFile();
		}

		[LineNumberTable(new byte[] { 87, 102 }), MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void cleanUpOnAbort()
		{
			cleanUp();
		}

		public int BUFFER_SIZE;

		private OutgoingFile outgoingFile;

		private MessageDigest transferDigest;

		private byte[] dataBuffer;
	}
}
