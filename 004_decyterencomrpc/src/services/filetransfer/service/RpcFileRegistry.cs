/*
 * Keeps the files offered for download, keyed by id, each with an optional remaining-access count
 * and an optional expiry. getFile counts down the limit on every lookup and drops the entry once
 * it is used up. A timeout schedules a TimeoutTask on one static daemon timer shared by all
 * instances; the task removes the entry and notifies FileTimeoutListeners with the file and the
 * count left. All access to the map is synchronized on the map itself, including from timer tasks.
 * A static default instance is created at class load, and an hourly task purges cancelled tasks
 * from the timer queue.
 */
using System;
using java.lang;
using java.io;
using java.util;
using ikvm.runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using org.apache.commons.lang;

namespace de.cyteren.com.rpc.services.filetransfer.service{
	/// <summary>
	/// Runs hourly on the shared timer; java.util.Timer.purge drops cancelled tasks from its queue
	/// so they do not pile up.
	/// </summary>
	[IKVM.Attributes.SourceFile("RpcFileRegistry.java")]
	internal sealed class TimeoutTimerPurgeTask : java.util.TimerTask
	{
		[LineNumberTable(new byte[]{159, 185, 107})]
		public override void  run()
		{
			RpcFileRegistry.accessTimeoutTimer().purge();
		}
	}
	
	[IKVM.Attributes.SourceFile("RpcFileRegistry.java")]
	public class RpcFileRegistry : java.lang.Object
	{
		public static RpcFileRegistry DEFAULT_REGISTY
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return defaultRegistry;
			}
			
		}
		
		internal static RpcFileRegistry defaultRegistry;
		
		[LineNumberTable(new byte[]{159, 165, 232, 89, 139, 240, 160, 145})]
		public RpcFileRegistry()
		{
			registeredFiles = new java.util.HashMap();
			eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ikvm.@internal.ClassLiteral<RpcFileRegistry.FileTimeoutListener>.Value);
		}
		[LineNumberTable(new byte[]{160, 73, 110})]
		public virtual void  addFileTimeoutListener(RpcFileRegistry.FileTimeoutListener listener)
		{
			eventsSupport.subscribeEvents(listener);
		}
		[LineNumberTable(new byte[]{160, 78, 110})]
		public virtual void  removeFileTimeoutListener(RpcFileRegistry.FileTimeoutListener listener)
		{
			eventsSupport.unsubscribeEvents(listener);
		}
		/// <summary>
		/// A null timeout means the file never expires, and a null count means unlimited lookups.
		/// Registration and timer scheduling happen inside the same lock, so a timeout task cannot
		/// run against a half-made entry.
		/// </summary>
		[LineNumberTable(new byte[]{29, 107, 107, 141, 121, 109, 111})]
		public virtual void  registerRpcFile(RpcFile rpcFile, java.lang.Long timeout, java.lang.Integer count)
		{
			Validate.notNull(rpcFile, "rpcFile=null");
			de.cyteren.com.rpc.services.filetransfer.common.OutgoingFile.validateFile(rpcFile.getFile());
			lock (registeredFiles)
			{
				registeredFiles.put(rpcFile.getId(), new RpcFileRegistry.RegistryEntry(rpcFile, count));
				createNewTimoutTask(rpcFile.getId(), timeout);
			}
		}
		/// <summary>
		/// Returns null if the id is absent; a pending timeout task for that id later finds nothing
		/// and sends no event.
		/// </summary>
		[LineNumberTable(new byte[]{57, 141, 114, 131, 138, 114})]
		public virtual RpcFile unregisterFile(System.String fileId)
		{
			lock (registeredFiles)
			{
				RpcFileRegistry.RegistryEntry entry = (RpcFileRegistry.RegistryEntry) registeredFiles.remove(fileId);
				if (entry == null)
				{
					return null;
				}
				return entry.getRpcFile();
			}
		}
		/// <summary>
		/// With count 2, the first call lowers it to 1 and returns the file; the second lowers it
		/// to 0, removes the entry and still returns the file; a third returns null. A count of 0
		/// or less still allows exactly one lookup.
		/// </summary>
		[LineNumberTable(new byte[]{40, 141, 114, 131, 138, 136, 141, 114})]
		public virtual RpcFile getFile(System.String fileId)
		{
			lock (registeredFiles)
			{
				RpcFileRegistry.RegistryEntry entry = (RpcFileRegistry.RegistryEntry) registeredFiles.get(fileId);
				if (entry == null)
				{
					return null;
				}
				if (entry.isToBeRemoved())
				{
					registeredFiles.remove(fileId);
				}
				return entry.getRpcFile();
			}
		}
		
		/// <summary>
		/// Maps file id to RegistryEntry and also serves as the lock shared with TimeoutTask.
		/// </summary>
		private java.util.Map registeredFiles;
		
		private de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static java.util.Timer timeoutTimer;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		internal static java.util.Timer accessTimeoutTimer()
		{
			return timeoutTimer;
		}
		
		/// <summary>
		/// Builds the FileInfo and RpcFile and registers them; the shorter overloads below pass
		/// null for name, description, MIME type, timeout or count.
		/// </summary>
		[LineNumberTable(new byte[]{21, 108, 105, 107})]
		public virtual RpcFile registerFile(System.String fileId, java.io.File file, System.String fileName, System.String description, System.String mimeType, java.lang.Long timeout, java.lang.Integer count)
		{
			de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo = new de.cyteren.com.rpc.services.filetransfer.FileInfo(file, description, fileName, mimeType);
			RpcFile rpcFile = new RpcFile(fileId, file, fileInfo);
			registerRpcFile(rpcFile, timeout, count);
			return rpcFile;
		}
		/// <summary>
		/// The timeout is a delay in milliseconds for java.util.Timer.schedule, which rejects
		/// negative values with IllegalArgumentException.
		/// </summary>
		[LineNumberTable(new byte[]{70, 131, 104, 147})]
		private void  createNewTimoutTask(System.String fileId, java.lang.Long timeout)
		{
			if (timeout != null)
			{
				RpcFileRegistry.TimeoutTask task = new RpcFileRegistry.TimeoutTask(this, fileId);
				timeoutTimer.schedule(task, timeout.longValue());
			}
		}
		[LineNumberTable(55)]
		public virtual RpcFile registerFileWithTimeout(System.String fileId, java.io.File file, java.lang.Long timeout)
		{
			return registerFile(fileId, file, null, null, null, timeout, null);
		}
		[LineNumberTable(60)]
		public virtual RpcFile registerFileWithCount(System.String fileId, java.io.File file, java.lang.Integer count)
		{
			return registerFile(fileId, file, null, null, null, null, count);
		}
		[LineNumberTable(65)]
		public virtual RpcFile registerFile(System.String fileId, java.io.File file, java.lang.Long timeout, java.lang.Integer count)
		{
			return registerFile(fileId, file, null, null, null, timeout, count);
		}
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[LineNumberTable(23)]
		internal static java.util.Map accessRegisteredFiles(RpcFileRegistry registry)
		{
			return registry.registeredFiles;
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
		[LineNumberTable(23)]
		internal static de.cyteren.com.rpc.common.events.EventsProviderSupport accessEventsSupport(RpcFileRegistry registry)
		{
			return registry.eventsSupport;
		}
		/// <summary>
		/// 3600000 ms is one hour, used both as the first delay and as the period of the purge
		/// task.
		/// </summary>
		[LineNumberTable(new byte[]{159, 171, 234, 70, 176, 253, 72})]
		static RpcFileRegistry()
		{
			{
				defaultRegistry = new RpcFileRegistry();
				timeoutTimer = new java.util.Timer("RPC file registry timeout", true);
				timeoutTimer.schedule(new TimeoutTimerPurgeTask(), 3600000L, 3600000L);
			}
		}
	
		/// <summary>
		/// A one-shot task that expires a single file id in one registry.
		/// </summary>
		[IKVM.Attributes.SourceFile("RpcFileRegistry.java")]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Super)]
		internal sealed class TimeoutTask : java.util.TimerTask
		{
			private string fileId;
			
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal RpcFileRegistry registry;
			
			[LineNumberTable(new byte[]{82, 111, 103})]
			public TimeoutTask(RpcFileRegistry registry, string fileId)
			{
				this.registry = registry;
				this.fileId = fileId;
			}
			/// <summary>
			/// Removal and notification happen under the map lock, so a file consumed by getFile or
			/// removed by unregisterFile first produces no timeout event.
			/// </summary>
			[LineNumberTable(new byte[]{89, 146, 124, 131, 159, 7, 111, 103})]
			public override void  run()
			{
				lock (RpcFileRegistry.accessRegisteredFiles(this.registry))
				{
					RpcFileRegistry.RegistryEntry entry = (RpcFileRegistry.RegistryEntry) RpcFileRegistry.accessRegisteredFiles(this.registry).remove(this.fileId);
					if (entry != null)
					{
						((de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry.FileTimeoutListener) RpcFileRegistry.accessEventsSupport(this.registry).getEventsDistributor()).fileRemvedByTimeout(entry.getRpcFile(), entry.getCount());
					}
				}
				// Cancelling afterwards marks the task as done, so the hourly purge can remove it
				// from the timer queue.
				cancel();
			}
		}

		/// <summary>
		/// Pairs an RpcFile with its remaining-access count, where null means no limit.
		/// </summary>
		[IKVM.Attributes.SourceFile("RpcFileRegistry.java")]
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Super)]
		internal sealed class RegistryEntry : java.lang.Object
		{
			public RpcFile getRpcFile()
			{
				return rpcFile;
			}
			
			private RpcFile rpcFile;
			
			private java.lang.Integer count;
			
			public java.lang.Integer getCount()
			{
				return count;
			}
			/// <summary>
			/// Not a pure query: each call lowers the count by one and reports true once it reaches
			/// zero or below. Without a count it always returns false.
			/// </summary>
			[LineNumberTable(new byte[]{124, 136, 194})]
			public bool isToBeRemoved()
			{
				if (count == null)
				{
					return false;
				}
				java.lang.Integer newCount = java.lang.Integer.valueOf(this.count.intValue() - 1);
				count = newCount;
				return newCount.intValue() <= 0;
			}
			
			[LineNumberTable(new byte[]{107, 104, 103, 103})]
			public RegistryEntry(RpcFile rpcFile, java.lang.Integer count)
			{
				this.rpcFile = rpcFile;
				this.count = count;
			}
		}
		/// <summary>
		/// Receives the expired file and the count left at expiry, which is null for files with no
		/// access limit.
		/// </summary>
		[IKVM.Attributes.SourceFile("RpcFileRegistry.java")]
		public interface FileTimeoutListener
		{
			void  fileRemvedByTimeout(RpcFile rf, java.lang.Integer i);
		}
	}
}
