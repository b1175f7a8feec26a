/*
 * Holds the whole-file digest that is sent with completeUpload to finish a transfer. The array is
 * stored and returned as passed, not copied, and the parameterless constructor leaves it null.
 */
using System;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class FileEnd : java.lang.Object
	{
		[RpcValue]
		private byte[] fileDigest;

		[LineNumberTable(new byte[]
		{
			159, 162, 104, 103
		})]
		public FileEnd(byte[] fileDigest)
		{
			this.fileDigest = fileDigest;
		}

		
		[LineNumberTable(new byte[] {159, 167, 136})]
		public FileEnd()
		{
		}
		
		public virtual byte[] getFileDigest()
		{
			return fileDigest;
		}
	}
}
