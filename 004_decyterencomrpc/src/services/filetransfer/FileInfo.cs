/*
 * Holds the descriptive data of a file for transfer: description, name, MIME type and size. These
 * are four annotated fields in a value object used in RPC exchanges. The File-based constructor
 * first validates the file through OutgoingFile.validateFile, then fills in a missing name and
 * MIME type from the file and reads the size from it. The text-taking constructors end in init,
 * which trims the strings and turns null into empty. equals and hashCode both cover all four
 * fields.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.SourceFile("FileInfo.java")]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	public class FileInfo : global::java.lang.Object
	{
		/// <summary>
		/// Every constructor first sets the three text fields to an empty string. init keeps them
		/// non-null, and the copy constructor copies whatever the source instance holds.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string description;
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string fileName;
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string mimeType;
		/// <summary>
		/// Size in bytes as a long. No constructor range-checks it.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private long fileSize;

		public virtual string getDescription() => this.description;

		public virtual string getFileName() => this.fileName;

		public virtual string getMimeType() => this.mimeType;

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 10, 108, 108, 108, 104 })]
		private void init(string description, string fileName, string mimeType, long fileSize)
		{
			// trimToEmpty strips surrounding whitespace and maps null to an empty string. For
			// example, "  report.pdf " becomes "report.pdf" and null becomes "".
			this.description = global::org.apache.commons.lang.StringUtils.trimToEmpty(description);
			this.fileName = global::org.apache.commons.lang.StringUtils.trimToEmpty(fileName);
			this.mimeType = global::org.apache.commons.lang.StringUtils.trimToEmpty(mimeType);
			// Taken as given; a negative value passed to the deprecated constructor is stored
			// unchanged.
			this.fileSize = fileSize;
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 186, 232, 40, 171, 171, 235, 83, 134, 131, 136, 132, 136, 114 })]
		public FileInfo(global::java.io.File file, string description, string fileName, string mimeType)
		{
			this.description = "";
			this.fileName = "";
			this.mimeType = "";
			// Runs before the file is read for its name or length, so anything it rejects stops
			// construction before any field beyond the empty defaults is set.
			global::de.cyteren.com.rpc.services.filetransfer.common.OutgoingFile.validateFile(file);
			if (fileName == null)
			{
				// Only null triggers the fallback to the file's own name. An empty or blank name
				// is kept and then trimmed to "".
				fileName = file.getName();
			}
			if (mimeType == null)
			{
				// The guess uses the extension of the chosen name, whether given or derived. For
				// example, "a.txt" may yield "text/plain". When no type is guessed the result is
				// null, and init then stores "".
				mimeType = global::java.net.URLConnection.guessContentTypeFromName(fileName);
			}
			// The length is read once, here. Later changes to the file on disk do not affect this
			// object.
			this.init(description, fileName, mimeType, file.length());
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Obsolete]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 176, 232, 50, 171, 171, 235, 73, 109 })]
		[global::java.lang.Deprecated]
		public FileInfo(string description, string fileName, string mimeType, long fileSize)
		{
			this.description = "";
			this.fileName = "";
			this.mimeType = "";
			// Unlike the File-based constructor, this one checks no file and takes the size
			// exactly as passed.
			this.init(description, fileName, mimeType, fileSize);
		}

		/// <summary>
		/// Passing nulls makes name and MIME type come from the file itself, and the description
		/// becomes "".
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 182, 108 })]
		public FileInfo(global::java.io.File file) : this(file, null, null, null)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 17, 232, 17, 171, 171, 235, 107 })]
		public FileInfo()
		{
			// Leaves all text empty and the size 0.
			this.description = "";
			this.fileName = "";
			this.mimeType = "";
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 22, 232, 12, 171, 171, 235, 111, 108, 108, 108, 108 })]
		public FileInfo(global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileStart)
		{
			this.description = "";
			this.fileName = "";
			this.mimeType = "";
			// Copies the four fields directly, without trimming or validation. fileStart must not
			// be null.
			this.description = fileStart.description;
			this.fileName = fileStart.fileName;
			this.mimeType = fileStart.mimeType;
			this.fileSize = fileStart.fileSize;
		}

		public virtual long getFileSize() => this.fileSize;

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(102)]
		public override string toString()
		{
			// Produces, for example, "FileInfo [description=, fileName=a.txt, mimeType=text/plain,
			// fileSize=5]".
			return new global::java.lang.StringBuilder().append("FileInfo [description=").append(this.description).append(", fileName=").append(this.fileName).append(", mimeType=").append(this.mimeType).append(", fileSize=").append(this.fileSize).append("]").toString();
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 59, 99, 98, 124, 124, 119, 124 })]
		public override int hashCode()
		{
			// Folds the fields in the order description, fileName, fileSize, mimeType, starting
			// from 1 and multiplying by 31 at each step; a null string counts as 0. The long size
			// becomes an int by XOR-ing its high and low 32 bits: size 5 gives 5, and size 2^32
			// gives 1.
			int num = 1;
			num = 31 * num + ((this.description == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.description));
			num = 31 * num + ((this.fileName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.fileName));
			num = 31 * num + (int)(this.fileSize ^ (long)((ulong)this.fileSize >> 32));
			num = 31 * num + ((this.mimeType == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.mimeType));
			return num;
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 71, 102, 101, 112, 103, 136, 138, 117, 136, 138, 117, 112, 136, 138, 117 })]
		public override bool equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires the exact same runtime type, so a subclass instance never equals a plain
			// FileInfo. This keeps equals symmetric.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo = (global::de.cyteren.com.rpc.services.filetransfer.FileInfo)obj;
			// Each string field is compared null-safely: two nulls match, and one null against a
			// non-null does not.
			if (this.description == null)
			{
				if (fileInfo.description != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.description, fileInfo.description))
			{
				return false;
			}
			if (this.fileName == null)
			{
				if (fileInfo.fileName != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.fileName, fileInfo.fileName))
			{
				return false;
			}
			// Size is compared before the MIME type. The order affects only which mismatch returns
			// first, not the result.
			if (this.fileSize != fileInfo.fileSize)
			{
				return false;
			}
			if (this.mimeType == null)
			{
				if (fileInfo.mimeType != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.mimeType, fileInfo.mimeType))
			{
				return false;
			}
			return true;
		}
	}
}
