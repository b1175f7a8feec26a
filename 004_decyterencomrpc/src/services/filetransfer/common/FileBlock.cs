/*
 * Holds one chunk of file bytes and that chunk's digest, as fields marked for RPC transfer; it is
 * the unit sent in each continueUpload call. Both arrays are stored as passed, not copied, so
 * later changes by the caller show through the getters.
 */
using System;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class FileBlock : java.lang.Object
	{
		[RpcValue]
		private byte[] data;

		[RpcValue]
		private byte[] blockDigest;

		
		[LineNumberTable(new byte[]
		{
			159, 166, 104, 103, 103
		})]
		public FileBlock(byte[] data, byte[] blockDigest)
		{
			this.data = data;
			this.blockDigest = blockDigest;
		}

		[LineNumberTable(new byte[] {159, 172, 136})]
		public FileBlock()
		{
		}

		public virtual byte[] getData()
		{
			return data;
		}

		public virtual byte[] getBlockDigest()
		{
			return blockDigest;
		}
	}
}
