/*
 * Reads a local file for sending and computes a digest of the bytes read. Callers check the file
 * with validateFile, call openWithDigestName, call read until it returns -1, then call
 * closeAndComputeDigest. closeSilently serves error paths. Only openWithDigestName sets the file
 * and stream fields, so getSize and getName need it to have run first.
 */
namespace de.cyteren.com.rpc.services.filetransfer.common
{
	using System.Runtime.CompilerServices;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::ikvm.@internal;
	using global::java.io;
	using global::java.lang;
	using global::java.security;
	using global::org.apache.commons.lang;
	using global::org.apache.commons.logging;


	public class OutgoingFile : Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log = LogFactory.getLog(ClassLiteral<OutgoingFile>.Value);

		private File file;

		private DigestInputStream inputStream;

		[LineNumberTable(new byte[] { 47, 107, 127, 11, 127, 11, 127, 11 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void validateFile(File file)
		{
			Validate.notNull(file, "file=null");
			// Each check throws IllegalArgumentException naming the absolute path; a directory,
			// for example, passes exists but fails isFile.
			Validate.isTrue(file.exists(), new StringBuilder().append(file.getAbsolutePath()).append(" does not exist").toString());
			Validate.isTrue(file.isFile(), new StringBuilder().append(file.getAbsolutePath()).append(" is not a valid file").toString());
			Validate.isTrue(file.canRead(), new StringBuilder().append(file.getAbsolutePath()).append(" is not readable").toString());
		}

		[LineNumberTable(35)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OutgoingFile()
		{
		}

		public virtual File getFile()
		{
			return file;
		}

		[Throws(new string[] { "java.io.FileNotFoundException", "java.security.NoSuchAlgorithmException" })]
		[LineNumberTable(new byte[] { 2, 135, 135, 124 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void openWithDigestName(string digestName, File file)
		{
			this.file = file;
			MessageDigest instance = MessageDigest.getInstance(digestName);
			// The digest updates only as bytes pass through read, so a file read part of the way
			// yields the digest of that prefix alone.
			inputStream = new DigestInputStream(new BufferedInputStream(new FileInputStream(file)), instance);
		}

		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(61)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int read(byte[] data)
		{
			return inputStream.read(data);
		}

		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[] { 16, 107 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] closeAndComputeDigest()
		{
			inputStream.close();
			// MessageDigest.digest resets its state, so a second call here returns the digest of
			// no input, not the same value.
			return inputStream.getMessageDigest().digest();
		}

		[LineNumberTable(new byte[] { 22, 200, 253, 69, 226, 61, 129, 176 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void closeSilently()
		{
			// The null check covers an open that never ran or that failed before the stream was
			// created; close errors are logged, not thrown.
			if (inputStream != null)
			{
				try
				{
					inputStream.close();
				}
				catch (IOException ex)
				{
					log.warn("Exception while closing digest input stream.", ex);
				}
			}
		}

		[LineNumberTable(87)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long getSize()
		{
			return file.length();
		}

		[LineNumberTable(92)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getName()
		{
			return file.getAbsolutePath();
		}
	}
}
