/*
 * Receives an uploaded file into a new temporary file and hashes every byte written, so the digest
 * can be compared once the data is complete. openWithDigestNameAndDesiredName must run first. It
 * creates the file and wraps a buffered file stream in a digest stream, which write,
 * closeAndComputeDigest and deleteSilently then share. closeAndComputeDigest ends a successful
 * receive. deleteSilently discards the file and copes with a stream that was never opened.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using java.io;
using java.lang;
using java.security;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class IncomingFile : Object
	{
		private static org.apache.commons.logging.Log log;

		private DigestOutputStream outputStream;

		private java.io.File file;

		private File createTempFile(string desiredName)
		{
			string prefix = getPrefix(desiredName);
			string suffix = getSuffix(desiredName);
			return File.createTempFile(prefix, suffix);
		}

		/// <summary>
		/// Takes everything before the last dot, so "archive.tar.gz" gives "archive.tar". A name
		/// with no dot, or with only a leading dot, gives "filetransfer". Short results are padded
		/// with underscores, so "a.txt" gives "a__", because File.createTempFile rejects prefixes
		/// shorter than three characters.
		/// </summary>
		private static string getPrefix(string filename)
		{
			string text = null;
			if (filename != null)
			{
				if (filename.Contains("."))
				{
					text = filename.Substring(0, filename.LastIndexOf('.'));
				}
			}
			if (text == null || text.Length == 0)
			{
				text = "filetransfer";
			}
			while (text.Length < 3)
			{
				text = new global::java.lang.StringBuilder().append(text).append("_").toString();
			}
			return text;
		}

		/// <summary>
		/// Takes the last dot and everything after it, such as ".gz". The result always contains
		/// the dot, so the length check never fires. A name without a dot yields null, which
		/// File.createTempFile replaces with ".tmp".
		/// </summary>
		private static string getSuffix(string filename)
		{
			string text = null;
			if (filename != null)
			{
				if (filename.Contains("."))
				{
					text = filename.Substring(filename.LastIndexOf('.'));
					if (text.Length == 0)
					{
						text = null;
					}
				}
			}
			return text;
		}

		public IncomingFile()
		{
		}

		public virtual File getFile()
		{
			return this.file;
		}

		public virtual void openWithDigestNameAndDesiredName(string digestName, string desiredName)
		{
			this.file = createTempFile(desiredName);
			MessageDigest instance = MessageDigest.getInstance(digestName);
			this.outputStream = new DigestOutputStream(new BufferedOutputStream(new FileOutputStream(this.file)), instance);
		}

		/// <summary>
		/// Writes dataLength bytes from the start of data, and flushes after every block so the
		/// data reaches the file before the next call.
		/// </summary>
		public virtual void write(byte[] data, int dataLength)
		{
			this.outputStream.write(data, 0, dataLength);
			this.outputStream.flush();
		}

		public virtual byte[] closeAndComputeDigest()
		{
			this.outputStream.close();
			return this.outputStream.getMessageDigest().digest();
		}

		public virtual void deleteSilently()
		{
			if (this.outputStream != null)
			{
				try
				{
					this.outputStream.close();
				}
				catch (IOException ex)
				{
					de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.log.warn("Exception while closing digest output stream.", ex);
				}
				this.outputStream = null;
			}
			if (this.file != null)
			{
				if (!this.file.delete())
				{
					de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.log.warn(new global::java.lang.StringBuilder().append("Could not delete temporary output file ").append(this.file.getAbsolutePath()).toString());
				}
				this.file = null;
			}
		}

		public virtual long getSize()
		{
			return this.file.length();
		}

		public virtual string getName()
		{
			return this.file.getAbsolutePath();
		}

		static IncomingFile()
		{
			de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.log = global::org.apache.commons.logging.LogFactory.getLog(typeof(global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile));
		}
	}
}
