/*
 * Describes a failed file transfer by its transfer, a message, a cause and an integer code whose
 * known values are the Codes constants 1 to 7. Those codes separate denial, aborts, corruption,
 * RPC, I/O and timeout failures.
 */
using System;
namespace de.cyteren.com.rpc.services.filetransfer
{
	public interface FileTransferFailedEvent
	{
		public class Codes : global::System.Object
		{
			public const int DENIED_BY_SERVER = 1;
			public const int ABORTED_BY_CLIENT = 2;
			public const int ABORTED_BY_SERVER = 3;
			public const int FILE_CORRUPT = 4;
			public const int RPC_EXCEPTION = 5;
			public const int FILE_IO_FAILURE = 6;
			public const int TIMEOUT = 7;
			public Codes()
			{
			}
		}
		FileTransfer getFileTransfer();
		string getMessage();
		int getCode();
		global::System.Exception getCause();
	}
}
