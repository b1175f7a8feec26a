/*
 * Declares the view of one file transfer that callers and listeners receive: its id, the RpcFile
 * involved, the hash method, bytes moved, progress and state, plus a way to cancel it. Two nested
 * enumerations fix the allowed values. HashMethod has MD5 and SHA. State has NEW, IN_PROGRESS,
 * CANCELLED, TIMEOUT, FAILED and COMPLETED, in that ordinal order. Each enum creates its constants
 * once in a static constructor and keeps them in a private array in declaration order. Each also
 * offers values and valueOf lookups, plus a plain __Enum mirror with the same names in the same
 * order.
 */
using System;

namespace de.cyteren.com.rpc.services.filetransfer
{
	[global::IKVM.Attributes.SourceFile("FileTransfer.java")]
	public interface FileTransfer
	{
		/// <summary>
		/// Progress as a double. Its scale, and how it relates to getTransferredBytes, is left to
		/// each implementation.
		/// </summary>
		double getProgress();

		string getId();

		global::de.cyteren.com.rpc.services.filetransfer.RpcFile getRpcFile();

		/// <summary>
		/// One of the two HashMethod constants declared below.
		/// </summary>
		global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod getHashMethod();

		/// <summary>
		/// A running count of bytes moved so far, as a long, so files beyond 2 GB can be counted.
		/// </summary>
		long getTransferredBytes();

		bool allBytesTransferred();

		/// <summary>
		/// One of the six State constants declared below.
		/// </summary>
		global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State getState();

		/// <summary>
		/// Requests cancellation. Which state follows and which listener calls are made depends on
		/// the implementation.
		/// </summary>
		void cancel();

		[global::System.Serializable]
		[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/services/filetransfer/FileTransfer$HashMethod;>;")]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		[global::IKVM.Attributes.SourceFile("FileTransfer.java")]
		public sealed class HashMethod : global::java.lang.Enum
		{
			/// <summary>
			/// Backing field for the MD5 property. It holds the same instance stored in allValues
			/// at index 0.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod md5;
			/// <summary>
			/// Backing field for the SHA property, at index 1 of allValues.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod sha;
			/// <summary>
			/// Declaration-ordered array used by values. It is never returned directly, so callers
			/// cannot change it.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
			private static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod[] allValues;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.Signature("()V")]
			[global::IKVM.Attributes.LineNumberTable(14)]
			private HashMethod(string name, int ordinal) : base(name, ordinal)
			{
				global::System.GC.KeepAlive(this);
			}

			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(14)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod[] values()
			{
				// Returns a clone, so a caller that writes into the result leaves later calls
				// unaffected. The order is always MD5, then SHA.
				return (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod[])global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.allValues.Clone();
			}

			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(14)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod valueOf(string name)
			{
				// Matching is by exact constant name: "SHA" gives SHA. java.lang.Enum.valueOf
				// throws IllegalArgumentException for an unknown name such as "sha", and
				// NullPointerException for null.
				return (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod)(object)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod>.Value, name);
			}

			[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 158, 112, 240, 61 })]
			static HashMethod()
			{
				// Constants are created in ordinal order, and allValues is filled only after both
				// exist. Swapping these lines would change the ordinals and therefore compareTo
				// results.
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.md5 = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod("MD5", 0);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.sha = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod("SHA", 1);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.allValues = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod[] { global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.md5, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.sha };
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod MD5
			{
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.md5;
				}
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod SHA
			{
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod.sha;
				}
			}
			[global::IKVM.Attributes.HideFromJava]
			[global::System.Serializable]
			public enum __Enum : int
			{
				MD5,
				SHA,
			}
		}
		[global::System.Serializable]
		[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/com/rpc/services/filetransfer/FileTransfer$State;>;")]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		[global::IKVM.Attributes.SourceFile("FileTransfer.java")]
		public sealed class State : global::java.lang.Enum
		{
			/// <summary>
			/// Backing field for NEW. The field name differs from the constant name, and valueOf,
			/// name() and toString use "NEW".
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State newState;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State inProgress;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State cancelled;
			/// <summary>
			/// Backing field for the TIMEOUT state, ordinal 3. This is separate from the failure
			/// code FileTransferFailedEvent.Codes.TIMEOUT, which is 7.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State timeout;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State failed;
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			internal static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State completed;
			/// <summary>
			/// Array of all six constants in declaration order. values hands out copies of it.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
			private static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State[] allValues;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.Signature("()V")]
			[global::IKVM.Attributes.LineNumberTable(25)]
			private State(string name, int ordinal) : base(name, ordinal)
			{
				global::System.GC.KeepAlive(this);
			}

			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(25)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State[] values()
			{
				// Returns a fresh copy of the six constants in ordinal order, so changes to the
				// returned array never reach allValues.
				return (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State[])global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.allValues.Clone();
			}

			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(25)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State valueOf(string name)
			{
				// Looks up by the constant's name, not the field name. For example,
				// valueOf("IN_PROGRESS") returns the inProgress instance with ordinal 1, and
				// valueOf("inProgress") throws IllegalArgumentException.
				return (global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State)(object)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State>.Value, name);
			}

			[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 169, 112, 112, 112, 112, 112, 240, 57 })]
			static State()
			{
				// The order of these calls sets the ordinals 0 to 5. It must stay in step with
				// __Enum below, whose integer values follow the same order.
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.newState = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State("NEW", 0);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.inProgress = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State("IN_PROGRESS", 1);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.cancelled = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State("CANCELLED", 2);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.timeout = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State("TIMEOUT", 3);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.failed = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State("FAILED", 4);
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.completed = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State("COMPLETED", 5);
				// Filled last, once every constant exists, so values never sees a null entry.
				global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.allValues = new global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State[] { global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.newState, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.inProgress, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.cancelled, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.timeout, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.failed, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.completed };
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State NEW {
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.newState;
				}
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State IN_PROGRESS {
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.inProgress;
				}
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State CANCELLED {
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.cancelled;
				}
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State TIMEOUT {
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.timeout;
				}
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State FAILED {
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.failed;
				}
			}

			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
			public static global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State COMPLETED {
				[global::IKVM.Attributes.HideFromJava]
				get
				{
					return global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.State.completed;
				}
			}
			[global::IKVM.Attributes.HideFromJava]
			[global::System.Serializable]
			public enum __Enum : int
			{
				NEW,
				IN_PROGRESS,
				CANCELLED,
				TIMEOUT,
				FAILED,
				COMPLETED,
			}
		}
	}
}
