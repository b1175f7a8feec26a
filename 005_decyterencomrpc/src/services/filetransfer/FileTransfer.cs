/*
 * Describes a file transfer as the services see it: an id, the RpcFile involved, the hash method,
 * progress and byte counts, its current State and a way to cancel it. State and HashMethod are
 * Java-style enums whose constants are created once in static constructors with fixed ordinals.
 * Their values() and valueOf() methods work over that fixed set.
 */
using System;
namespace de.cyteren.com.rpc.services.filetransfer
{
	public interface FileTransfer
	{
		[Serializable]
		public sealed class State : global::java.lang.Enum
		{
			public static FileTransfer.State NEW;
			public static FileTransfer.State IN_PROGRESS;
			public static FileTransfer.State CANCELLED;
			public static FileTransfer.State TIMEOUT;
			public static FileTransfer.State FAILED;
			public static FileTransfer.State COMPLETED;
			private static FileTransfer.State[] fd;
			private State(string name, int ordinal) : base(name, ordinal)
			{
				GC.KeepAlive(this);
			}
			public static FileTransfer.State[] values()
			{
				// A clone is returned so callers cannot reorder or overwrite the shared array.
				return (FileTransfer.State[])FileTransfer.State.fd.Clone();
			}
			public static FileTransfer.State valueOf(string name)
			{
				// Lookup is by exact constant name, such as "IN_PROGRESS"; java.lang.Enum.valueOf
				// throws for any name that is not one of the constants.
				return (FileTransfer.State)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<FileTransfer.State>.Value, name);
			}
			static State()
			{
				FileTransfer.State.NEW = new FileTransfer.State("NEW", 0);
				FileTransfer.State.IN_PROGRESS = new FileTransfer.State("IN_PROGRESS", 1);
				FileTransfer.State.CANCELLED = new FileTransfer.State("CANCELLED", 2);
				FileTransfer.State.TIMEOUT = new FileTransfer.State("TIMEOUT", 3);
				FileTransfer.State.FAILED = new FileTransfer.State("FAILED", 4);
				FileTransfer.State.COMPLETED = new FileTransfer.State("COMPLETED", 5);
				// The array order matches ordinals 0 to 5, so values() lists the states from NEW
				// to COMPLETED.
				FileTransfer.State.fd = new FileTransfer.State[]{FileTransfer.State.NEW, FileTransfer.State.IN_PROGRESS, FileTransfer.State.CANCELLED, FileTransfer.State.TIMEOUT, FileTransfer.State.FAILED, FileTransfer.State.COMPLETED};
			}
		}
		[Serializable]
		public sealed class HashMethod : global::java.lang.Enum
		{
			public static FileTransfer.HashMethod MD5;
			public static FileTransfer.HashMethod SHA;
			private static FileTransfer.HashMethod[] fa;
			private HashMethod(string name, int ordinal) : base(name, ordinal)
			{
				GC.KeepAlive(this);
			}
			public static FileTransfer.HashMethod[] values()
			{
				return (FileTransfer.HashMethod[])FileTransfer.HashMethod.fa.Clone();
			}
			public static FileTransfer.HashMethod valueOf(string name)
			{
				return (FileTransfer.HashMethod)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<FileTransfer.HashMethod>.Value, name);
			}
			static HashMethod()
			{
				FileTransfer.HashMethod.MD5 = new FileTransfer.HashMethod("MD5", 0);
				FileTransfer.HashMethod.SHA = new FileTransfer.HashMethod("SHA", 1);
				// MD5 has ordinal 0 and SHA ordinal 1, the same order this array keeps for
				// values().
				FileTransfer.HashMethod.fa = new FileTransfer.HashMethod[]{FileTransfer.HashMethod.MD5, FileTransfer.HashMethod.SHA};
			}
		}
		double getProgress();
		string getId();
		RpcFile getRpcFile();
		FileTransfer.HashMethod getHashMethod();
		long getTransferredBytes();
		bool allBytesTransferred();
		FileTransfer.State getState();
		void cancel();
	}
}
