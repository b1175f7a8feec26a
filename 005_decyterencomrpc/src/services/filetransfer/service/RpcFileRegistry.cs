/*
 * Keeps a map from file id to registered RpcFile, where an entry can be removed after a time limit
 * or after a number of lookups. Registration validates the file and stores the entry while holding
 * the map's lock. When a timeout is given, it also schedules a TimeoutTask on one static daemon
 * Timer. getFile counts down the lookup limit and drops the entry when the count runs out. The
 * timeout task removes the entry and notifies FileTimeoutListeners. Every read or write of the
 * map, including from the timer thread, synchronizes on the map object itself.
 */
namespace de.cyteren.com.rpc.services.filetransfer.service
{
	using System.Runtime.CompilerServices;
	using global::de.cyteren.com.rpc.common.events;
	using global::de.cyteren.com.rpc.services.filetransfer.common;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::ikvm.@internal;
	using global::java.io;
	using global::java.lang;
	using global::java.util;
	using global::org.apache.commons.lang;


	public class RpcFileRegistry : Object
	{
		[InnerClass(null, Modifiers.Static)]
		[SourceFile("RpcFileRegistry.java")]
		[EnclosingMethod("de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry", null, null)]
		internal sealed class PurgeTimerTask : TimerTask
		{
			[LineNumberTable(39)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal PurgeTimerTask()
			{
			}

			/// <summary>
			/// Runs Timer.purge on the shared timer, which removes cancelled tasks from its queue.
			/// </summary>
			[LineNumberTable(new byte[] { 159, 185, 107 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run()
			{
				RpcFileRegistry.getTimeoutTimer().purge();
			}
		}

		/// <summary>
		/// Process-wide instance; this instance and every other RpcFileRegistry share the single
		/// static timeoutTimer.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static RpcFileRegistry DEFAULT_REGISTY = new RpcFileRegistry();

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Timer timeoutTimer;

		[Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/com/rpc/services/filetransfer/service/RpcFileRegistry$RegistryEntry;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Map registeredFiles;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/service/RpcFileRegistry$FileTimeoutListener;>;")]
		private EventsProviderSupport eventsSupport;

		[InnerClass(null, Modifiers.Private | Modifiers.Static)]
		[SourceFile("RpcFileRegistry.java")]
		internal sealed class RegistryEntry : Object
		{
			[Modifiers(Modifiers.Private | Modifiers.Final)]
			private RpcFile rpcFile;

			/// <summary>
			/// Lookups remaining before removal; null means there is no lookup limit.
			/// </summary>
			private Integer count;

			[LineNumberTable(new byte[] { 107, 104, 103, 103 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RegistryEntry(RpcFile rpcFile, Integer count)
			{
				this.rpcFile = rpcFile;
				this.count = count;
			}

			/// <summary>
			/// Mutates the count, so it must be called exactly once per lookup. It decrements the
			/// count and reports removal once the count is at zero or below. With count 2, the
			/// first call leaves 1 and returns false, and the second leaves 0 and returns true. A
			/// null count never triggers removal.
			/// </summary>
			[LineNumberTable(new byte[] { 124, 136, 194 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool isToBeRemoved()
			{
				if (count == null)
				{
					return false;
				}
				count = Integer.valueOf(count.intValue() - 1);
				return count.intValue() <= 0;
			}

			public RpcFile getRpcFile()
			{
				return rpcFile;
			}

			public Integer getCount()
			{
				return count;
			}
		}

		[LineNumberTable(new byte[] { 160, 73, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addFileTimeoutListener(FileTimeoutListener listener)
		{
			eventsSupport.subscribeEvents(listener);
		}

		[LineNumberTable(new byte[] { 160, 78, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeFileTimeoutListener(FileTimeoutListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}

		[LineNumberTable(new byte[] { 29, 107, 107, 141, 121, 109, 111 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void registerRpcFile(RpcFile rpcFile, Long timeout, Integer count)
		{
			Validate.notNull(rpcFile, "rpcFile=null");
			// The file must exist, be a regular file and be readable; otherwise an
			// IllegalArgumentException is thrown before anything is stored.
			OutgoingFile.validateFile(rpcFile.getFile());
			Map obj;
			System.Threading.Monitor.Enter(obj = registeredFiles);
			try
			{
				// put replaces any entry already stored under the same id, and the lookup count
				// starts over from the new value.
				registeredFiles.put(rpcFile.getId(), new RegistryEntry(rpcFile, count));
				createNewTimoutTask(rpcFile.getId(), timeout);
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[LineNumberTable(new byte[] { 21, 108, 105, 107 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFile registerFile(string fileId, File file, string fileName, string description, string mimeType, Long timeout, Integer count)
		{
			FileInfo fileInfo = new FileInfo(file, description, fileName, mimeType);
			RpcFile rpcFile = new RpcFile(fileId, file, fileInfo);
			registerRpcFile(rpcFile, timeout, count);
			return rpcFile;
		}

		[LineNumberTable(new byte[] { 70, 131, 104, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createNewTimoutTask(string fileId, Long timeout)
		{
			// A null timeout schedules nothing, so the entry stays until its count runs out or
			// unregisterFile removes it. Otherwise the value is the Timer.schedule delay in
			// milliseconds.
			if (timeout != null)
			{
				TimeoutTask timeoutTask = new TimeoutTask(this, fileId);
				timeoutTimer.schedule(timeoutTask, timeout.longValue());
			}
		}

		[LineNumberTable(55)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFile registerFileWithTimeout(string fileId, File file, Long timeout)
		{
			// A null count means only the timeout or unregisterFile removes this entry.
			return registerFile(fileId, file, null, null, null, timeout, null);
		}

		[LineNumberTable(60)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFile registerFileWithCount(string fileId, File file, Integer count)
		{
			return registerFile(fileId, file, null, null, null, null, count);
		}

		[LineNumberTable(65)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFile registerFile(string fileId, File file, Long timeout, Integer count)
		{
			return registerFile(fileId, file, null, null, null, timeout, count);
		}

		[LineNumberTable(new byte[] { 57, 141, 114, 131, 175, 45, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFile unregisterFile(string fileId)
		{
			Map obj;
			System.Threading.Monitor.Enter(obj = registeredFiles);
			try
			{
				// Removal does not cancel a pending TimeoutTask; when that task fires for this id
				// and finds no entry, it notifies no one.
				RegistryEntry registryEntry = (RegistryEntry)registeredFiles.remove(fileId);
				if (registryEntry == null)
				{
					return null;
				}
				return registryEntry.getRpcFile();
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[LineNumberTable(new byte[] { 40, 141, 114, 131, 239, 71, 237, 59, 136, 141, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcFile getFile(string fileId)
		{
			Map obj;
			System.Threading.Monitor.Enter(obj = registeredFiles);
			try
			{
				RegistryEntry registryEntry = (RegistryEntry)registeredFiles.get(fileId);
				if (registryEntry == null)
				{
					return null;
				}
				// The entry whose count has just run out is still returned to this caller, and
				// only later lookups get null; with count 1, the first getFile returns the file
				// and removes it.
				if (registryEntry.isToBeRemoved())
				{
					registeredFiles.remove(fileId);
				}
				return registryEntry.getRpcFile();
			}
			finally
			{
				System.Threading.Monitor.Exit(obj);
			}
		}

		[LineNumberTable(new byte[] { 159, 165, 232, 89, 139, 240, 160, 145 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RpcFileRegistry()
		{
			registeredFiles = new HashMap();
			eventsSupport = new EventsProviderSupport(ClassLiteral<FileTimeoutListener>.Value);
		}

		[LineNumberTable(new byte[] { 159, 171, 234, 70, 176, 251, 72 })]
		static RpcFileRegistry()
		{
			// Passing true makes the timer thread a daemon, so it does not keep the process alive.
			timeoutTimer = new Timer("RPC file registry timeout", true);
			// Purges for the first time after one hour, then every hour after that.
			timeoutTimer.schedule(new PurgeTimerTask(), 3600000L, 3600000L);
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Static)]
		internal static Timer getTimeoutTimer()
		{
			return timeoutTimer;
		}

		/// <summary>
		/// Gives the nested TimeoutTask access to the instance's map, so it can lock on and change
		/// the same object as the instance methods.
		/// </summary>
		[Modifiers(Modifiers.Synthetic | Modifiers.Static), LineNumberTable(23)]
		internal static Map getRegisteredFiles(RpcFileRegistry registry)
		{
			return registry.registeredFiles;
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Static), LineNumberTable(23)]
		internal static EventsProviderSupport getEventsSupport(RpcFileRegistry registry)
		{
			return registry.eventsSupport;
		}

		[InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Interface | Modifiers.Abstract)]
		[SourceFile("RpcFileRegistry.java")]
		public interface FileTimeoutListener
		{
			/// <summary>
			/// The listener receives the removed file and its remaining lookup count, which is null
			/// when no limit was set.
			/// </summary>
			void fileRemvedByTimeout(RpcFile rf, Integer i);
		}

		[InnerClass(null, default(Modifiers))]
		[SourceFile("RpcFileRegistry.java")]
		internal sealed class TimeoutTask : TimerTask
		{
			[Modifiers(Modifiers.Private | Modifiers.Final)]
			private string fileId;

			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal RpcFileRegistry registry;

			[LineNumberTable(new byte[] { 82, 111, 103 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TimeoutTask(RpcFileRegistry registry, string fileId)
			{
				this.registry = registry;
				this.fileId = fileId;
			}

			[LineNumberTable(new byte[] { 89, 146, 124, 131, 159, 7, 111, 103 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run()
			{
				Map obj;
				System.Threading.Monitor.Enter(obj = RpcFileRegistry.getRegisteredFiles(registry));
				try
				{
					// This uses the same lock as registration and lookups, and the listeners are
					// called while that lock is still held.
					RegistryEntry registryEntry = (RegistryEntry)RpcFileRegistry.getRegisteredFiles(registry).remove(fileId);
					if (registryEntry != null)
					{
						((FileTimeoutListener)RpcFileRegistry.getEventsSupport(registry).getEventsDistributor()).fileRemvedByTimeout(registryEntry.getRpcFile(), registryEntry.getCount());
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}
				// cancel ends this one-shot task and runs only after the lock has been released.
				cancel();
			}
		}
	}
}
