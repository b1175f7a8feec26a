/*
 * Pairs a local java.io.File with its FileInfo description under a string id that names the file
 * in RPC file transfers. Every constructor first validates its arguments with commons-lang
 * Validate and then calls init. init generates a random UUID id when none is given and derives
 * FileInfo from the File when no FileInfo is supplied. An instance built from FileInfo alone, as
 * RpcFileDownloadAgent does when a download starts, has no File yet. setFile can attach one later
 * but refuses to swap an already set File for a different one.
 */
using java.io;
using org.apache.commons.lang;
using org.apache.commons.logging;
using System;
using UUID = java.util.UUID;
namespace de.cyteren.com.rpc.services.filetransfer
{
	public class RpcFile : global::java.lang.Object
	{
        /// <summary>
        /// Never empty after init: it holds either the caller's non-empty id or a random UUID
        /// string.
        /// </summary>
        private global::System.String id;

        /// <summary>
        /// Null for instances built from FileInfo only, until setFile supplies a File.
        /// </summary>
        private global::java.io.File file;

        /// <summary>
        /// Never null after init: it is either supplied by the caller or computed from file.
        /// </summary>
        private global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo;

        public virtual global::de.cyteren.com.rpc.services.filetransfer.FileInfo getFileInfo()
        {
            return fileInfo;
        }
		public virtual global::java.io.File getFile()
		{
			return file;
		}
		public virtual global::System.String getId()
		{
			return id;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 1, 104, 107, 107 })]
		public RpcFile(global::java.io.File file) : base()
		{
			global::org.apache.commons.lang.Validate.notNull(file, "file=null");
			init(null, file, null);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 8, 136, 210, 135, 103, 131, 201, 140 })]
		private void init(global::System.String id, global::java.io.File file, global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo)
		{
			if (global::org.apache.commons.lang.StringUtils.isEmpty(id))
			{
				this.id = global::java.util.UUID.randomUUID().toString();
			}
			else
			{
				this.id = id;
			}
			this.file = file;
			if ((object)fileInfo != null)
			{
				this.fileInfo = fileInfo;
			}
			else
			{
				this.fileInfo = new global::de.cyteren.com.rpc.services.filetransfer.FileInfo(file);
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 165, 104, 107, 107 })]
		public RpcFile(global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo) : base()
		{
			global::org.apache.commons.lang.Validate.notNull(fileInfo, "fileInfo");
			init(null, null, fileInfo);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 171, 104, 107, 107, 107 })]
		public RpcFile(global::System.String id, global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo) : base()
		{
			global::org.apache.commons.lang.Validate.notNull(fileInfo, "fileInfo");
			global::org.apache.commons.lang.Validate.notEmpty(id, "id=empty");
			init(id, null, fileInfo);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 178, 104, 107, 107, 107 })]
		public RpcFile(global::java.io.File file, global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo) : base()
		{
			global::org.apache.commons.lang.Validate.notNull(fileInfo, "fileInfo=null");
			global::org.apache.commons.lang.Validate.notNull(file, "file=null");
			init(null, file, fileInfo);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 185, 104, 107, 107, 107, 107 })]
		public RpcFile(global::System.String id, global::java.io.File file, global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo) : base()
		{
			global::org.apache.commons.lang.Validate.notEmpty(id, "id=empty");
			global::org.apache.commons.lang.Validate.notNull(fileInfo, "fileInfo=null");
			global::org.apache.commons.lang.Validate.notNull(file, "file=null");
			init(id, file, fileInfo);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 44, 153, 144, 103 })]
		public virtual void setFile(global::java.io.File file)
		{
			if ((object)file != null && (object)this.file != null && !file.equals(this.file))
			{
				global::System.String message = "The file for the RpcFile instance can be set only once.";
				throw new global::java.lang.IllegalStateException(message);
			}
			this.file = file;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(104)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder().append("RpcFile [id=").append(id).append(", file=").append(file).append(", fileInfo=")
																																						.append(fileInfo)
																																						.append("]")
																																						.toString();
		}
	}
}
