/*
 * Describes a failed file transfer: the transfer concerned, a message, an integer code and a
 * cause. The nested Codes class gives names to the integer codes, which run from 1 to 7.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.SourceFile("FileTransferFailedEvent.java")]
	public interface FileTransferFailedEvent
	{
		global::de.cyteren.com.rpc.services.filetransfer.FileTransfer getFileTransfer();

		string getMessage();

		/// <summary>
		/// Integer failure code. The named values are in Codes below; for example, 4 is
		/// FILE_CORRUPT and 6 is FILE_IO_FAILURE.
		/// </summary>
		int getCode();

		global::System.Exception getCause();

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.SourceFile("FileTransferFailedEvent.java")]
		public class Codes : global::java.lang.Object
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(16)]
			public Codes()
			{
			}

			/// <summary>
			/// These are const, so using code embeds the numbers at build time. Changing a value
			/// here requires rebuilding the code that uses it.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(1)]
			public const int DENIED_BY_SERVER = 1;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(2)]
			public const int ABORTED_BY_CLIENT = 2;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(3)]
			public const int ABORTED_BY_SERVER = 3;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(4)]
			public const int FILE_CORRUPT = 4;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(5)]
			public const int RPC_EXCEPTION = 5;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(6)]
			public const int FILE_IO_FAILURE = 6;
			/// <summary>
			/// Code 7 is distinct from FileTransfer.State.TIMEOUT, whose ordinal is 3. A failure
			/// code and a state ordinal cannot be compared directly.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
			[global::IKVM.Attributes.ConstantValue(7)]
			public const int TIMEOUT = 7;
		}
	}
}
