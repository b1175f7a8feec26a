/*
 * Sends a local file as a run of hashed blocks followed by an end marker that carries the
 * whole-file hash. initializeTransfer must run first: it resets base state, creates the per-block
 * digest, then opens the file and checks its length against the expected size. Callers then call
 * getBlockToSend until every byte is counted, call getEndToSend once, and finish with
 * completeTransfer. Both kinds of hash use the algorithm named by getHashMethod, and the public
 * steps are synchronized on the instance.
 */
using java.security;
using org.apache.commons.lang;
using System;
using System.Runtime.CompilerServices;


namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class OutgoingFileTransfer : FileTransferBase
	{
		public int BUFFER_SIZE;

		private OutgoingFile outgoingFile;

		private MessageDigest transferDigest;

		private byte[] dataBuffer;

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void initializeTransfer(java.io.File file)
		{
			initialize();
			initializeTransferDigest();
			initializeFileIO(file);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual FileBlock getBlockToSend()
		{
			if (getTransferredBytes() >= getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(4, "Cannot read more data from file, everything has been sent.");
			}
			int num = 0;
			try
			{
				num = outgoingFile.read(dataBuffer);
			}
			catch (java.io.IOException ex)
			{
				failAndThrow(6, "Could not read from outgoing file " + outgoingFile.getName(), ex);
			}
			// A zero read is rejected, and so is a short read that leaves the total below the
			// expected size. Example: with size 10 and buffer 4, after 8 bytes sent, reading 2
			// reaches 10 and passes, while reading 1 leaves 9 and fails.
			if (num == 0 || (num < dataBuffer.Length && getTransferredBytes() + num < getRpcFile().getFileInfo().getFileSize()))
			{
				failAndThrow(4, "Cannot read remaining data to send from file " + outgoingFile.getName());
			}
			incrementTransferredBytes(num);
			// digest(byte[]) hashes the buffer and then resets, so each block's hash is
			// independent of earlier blocks.
			byte[] hash = transferDigest.digest(dataBuffer);
			return new FileBlock(dataBuffer, hash);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual FileEnd getEndToSend()
		{
			if (getTransferredBytes() < getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(4, "Trying to end transfer before everything has been sent.");
			}
			byte[] array = null;
			try
			{
				// Closing the file yields the hash of every byte read from it, separate from the
				// per-block hashes.
				array = outgoingFile.closeAndComputeDigest();
			}
			catch (java.io.IOException ex)
			{
				failAndThrow(6, "Could not close outgoing file " + outgoingFile.getName(), ex);
			}
			return new FileEnd(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void completeTransfer()
		{
			cleanUp();
			complete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initializeTransferDigest()
		{
			try
			{
				transferDigest = MessageDigest.getInstance(getHashMethod().name());
			}
			catch (NoSuchAlgorithmException ex)
			{
				failAndThrow(6, "Could not create message digest for data transfer.", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initializeFileIO(java.io.File file)
		{
			try
			{
				outgoingFile.openWithDigestName(getHashMethod().name(), file);
			}
			catch (java.lang.Exception ex)
			{
				failAndThrow(6, "Could not open file for reading " + file.getAbsolutePath(), ex);
			}
			// This check runs only after the file opens, and a length mismatch surfaces as a
			// Validate exception rather than through failAndThrow.
			Validate.isTrue(outgoingFile.getSize() == getRpcFile().getFileInfo().getFileSize(), "Illegal file size. Expected " + getRpcFile().getFileInfo().getFileSize() + " but actual " + outgoingFile.getSize());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cleanUp()
		{
			outgoingFile.closeSilently();
			dataBuffer = null;
		}

		public virtual java.io.File getFile()
		{
			return outgoingFile.getFile();
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		protected internal override void cleanUpOnAbort()
		{
			cleanUp();
		}
	}
}
