/*
 * Reads a local file for sending and hashes every byte as it is read. validateFile checks a file
 * up front, and openWithDigestName must come before read. closeAndComputeDigest ends the stream
 * and yields the hash of all bytes read so far, while closeSilently only logs a failed close.
 */
using ikvm.@internal;
using java.io;
using java.security;
using org.apache.commons.lang;
using org.apache.commons.logging;
using System;


namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class OutgoingFile : Object
	{
		private static Log log;

		private java.io.File file;

		private DigestInputStream inputStream;

		/// <summary>
		/// The checks run in order (non-null, exists, is a regular file, is readable), and the
		/// first to fail throws through Validate with a message naming the absolute path.
		/// </summary>
		public static void validateFile(java.io.File file)
		{
			Validate.notNull((object)file, "file=null");
			Validate.isTrue(file.exists(), file.getAbsolutePath() + " does not exist");
			Validate.isTrue(file.isFile(), file.getAbsolutePath() + " is not a valid file");
			Validate.isTrue(file.canRead(), file.getAbsolutePath() + " is not readable");
		}

		public OutgoingFile()
		{
		}

		public virtual java.io.File getFile()
		{
			return file;
		}

		public virtual void openWithDigestName(string digestName, java.io.File file)
		{
			this.file = file;
			MessageDigest instance = MessageDigest.getInstance(digestName);
			// Layering the digest over a buffered file stream means each read both fills the
			// caller's buffer and updates the hash.
			inputStream = new DigestInputStream(new BufferedInputStream(new FileInputStream(file)), instance);
		}

		public virtual int read(byte[] data)
		{
			return inputStream.read(data);
		}

		public virtual byte[] closeAndComputeDigest()
		{
			inputStream.close();
			return inputStream.getMessageDigest().digest();
		}

		/// <summary>
		/// Does nothing if the file was never opened, and a failed close is logged as a warning
		/// rather than thrown.
		/// </summary>
		public virtual void closeSilently()
		{
			if (inputStream != null)
			{
				try
				{
					inputStream.close();
				}
				catch (java.io.IOException ex)
				{
					log.warn("Exception while closing digest input stream.", ex);
				}
			}
		}

		public virtual long getSize()
		{
			return file.length();
		}

		public virtual string getName()
		{
			return file.getAbsolutePath();
		}

		static OutgoingFile()
		{
			log = LogFactory.getLog(ClassLiteral<OutgoingFile>.Value);
		}
	}
}
