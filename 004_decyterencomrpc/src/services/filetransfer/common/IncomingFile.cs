/*
 * Writes an incoming file to a temporary file while computing a message digest over every byte
 * written. openWithDigestNameAndDesiredName must be called first; it creates the temp file, named
 * after the desired name, and wraps it in a buffered DigestOutputStream. write appends and flushes
 * each chunk so that getSize, which reads the length on disk, keeps up with the bytes written.
 * closeAndComputeDigest ends the stream and returns the digest, while deleteSilently discards
 * everything without throwing.
 */
using System.Runtime.CompilerServices;
namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class IncomingFile : global::java.lang.Object
	{
		[field: global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;
		/// <summary>
		/// Digest stream over a buffered file stream; it is null before opening and after
		/// deleteSilently.
		/// </summary>
		private global::java.security.DigestOutputStream outputStream;
		private global::java.io.File file;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			188,
			103,
			135
		})]
		private global::java.io.File createTempFile(string desiredName)
		{
			// For example, "report.pdf" gives prefix "report" and suffix ".pdf"; "notes" gives
			// "filetransfer" and a null suffix, for which File.createTempFile uses ".tmp".
			string prefix = global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.getPrefix(desiredName);
			string suffix = global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.getSuffix(desiredName);
			return global::java.io.File.createTempFile(prefix, suffix);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			15,
			98,
			159,
			1,
			147,
			139,
			134,
			137,
			157
		})]
		private static string getPrefix(string desiredName)
		{
			string text = null;
			// Takes everything before the last dot, so "a.b.txt" yields "a.b".
			if (desiredName != null && global::java.lang.String.instancehelper_contains(desiredName, global::java.lang.CharSequence.Cast(".")))
			{
				text = global::java.lang.String.instancehelper_substring(desiredName, 0, global::java.lang.String.instancehelper_lastIndexOf(desiredName, "."));
			}
			// No dot, a null name, or a name whose only dot comes first, such as ".cfg", falls
			// back to "filetransfer".
			if (text == null || global::java.lang.String.instancehelper_isEmpty(text))
			{
				text = "filetransfer";
			}
			// File.createTempFile rejects prefixes shorter than three characters, so short ones
			// are padded; for example, "a" becomes "a__".
			while (global::java.lang.String.instancehelper_length(text) < 3)
			{
				text = new global::java.lang.StringBuilder().append(text).append("_").toString();
			}
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			4,
			98,
			159,
			1,
			114,
			138
		})]
		private static string getSuffix(string desiredName)
		{
			string result = null;
			if (desiredName != null && global::java.lang.String.instancehelper_contains(desiredName, global::java.lang.CharSequence.Cast(".")))
			{
				// Keeps the dot, so the suffix of "a.b.txt" is ".txt".
				result = global::java.lang.String.instancehelper_substring(desiredName, global::java.lang.String.instancehelper_lastIndexOf(desiredName, "."));
				if (global::java.lang.String.instancehelper_isEmpty(result))
				{
					return null;
				}
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(19)]
		public IncomingFile()
		{
		}
		public virtual global::java.io.File getFile()
		{
			return this.file;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException",
			"java.security.NoSuchAlgorithmException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			179,
			141,
			135,
			127,
			2
		})]
		public virtual void openWithDigestNameAndDesiredName(string digestName, string desiredName)
		{
			// The file is stored before the digest is looked up, so if getInstance throws
			// NoSuchAlgorithmException, deleteSilently can still remove the file already created.
			this.file = this.createTempFile(desiredName);
			global::java.security.MessageDigest instance = global::java.security.MessageDigest.getInstance(digestName);
			// Bytes pass through the digest before the buffer, so the digest covers exactly what
			// is written.
			this.outputStream = new global::java.security.DigestOutputStream(new global::java.io.BufferedOutputStream(new global::java.io.FileOutputStream(this.file)), instance);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			33,
			110,
			109
		})]
		public virtual void write(byte[] data, int dataLength)
		{
			this.outputStream.write(data, 0, dataLength);
			// Flushing after each write pushes the bytes into the file, so getSize, which
			// IncomingFileTransfer uses to detect excess data, sees them.
			this.outputStream.flush();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"java.io.IOException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			39,
			107
		})]
		public virtual byte[] closeAndComputeDigest()
		{
			// Closing flushes the buffer; digest() then returns the hash of all written bytes and
			// resets the digest.
			this.outputStream.close();
			return this.outputStream.getMessageDigest().digest();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			45,
			200,
			253,
			69,
			226,
			61,
			129,
			144,
			167,
			136,
			141,
			159,
			15,
			135
		})]
		public virtual void deleteSilently()
		{
			if (this.outputStream != null)
			{
				try
				{
					this.outputStream.close();
				}
				catch (global::java.io.IOException cause)
				{
					global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.log.warn("Exception while closing digest output stream.", cause);
				}
				// Both fields are cleared, so a second call does nothing.
				this.outputStream = null;
			}
			if (this.file != null)
			{
				// delete returns false instead of throwing, and that failure is only logged.
				if (!this.file.delete())
				{
					global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.log.warn(new global::java.lang.StringBuilder().append("Could not delete temporary output file ").append(this.file.getAbsolutePath()).toString());
				}
				this.file = null;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(120)]
		public virtual long getSize()
		{
			// Reads the length on disk rather than a running count; it needs an opened, undeleted
			// file, since file is null otherwise.
			return this.file.length();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(125)]
		public virtual string getName()
		{
			return this.file.getAbsolutePath();
		}
		[global::IKVM.Attributes.LineNumberTable(22)]
		static IncomingFile()
		{
			global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile.log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFile>.Value);
		}
	}
}
