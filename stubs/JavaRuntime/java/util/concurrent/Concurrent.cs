// Stand-in for java.util.concurrent: ConcurrentHashMap, CopyOnWriteArraySet, CountDownLatch,
// blocking queues, TimeUnit and a ThreadPoolExecutor that keeps Java's rules (threads up to the
// core size first, then the queue, then threads up to the maximum, then rejection; idle threads
// above the core size end after the keep-alive time).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using java.lang;

namespace java.util.concurrent
{
	public interface ConcurrentMap : Map
	{
		object putIfAbsent(object key, object value);
		bool remove(object key, object value);
	}

	[Serializable]
	public class ConcurrentHashMap : HashMap, ConcurrentMap
	{
		public ConcurrentHashMap() { }
		/// <summary>
		/// Each constructor ignores its arguments; java.util.concurrent.ConcurrentHashMap throws
		/// IllegalArgumentException for a negative capacity, load factor or concurrency level, but
		/// here any value is taken.
		/// </summary>
		public ConcurrentHashMap(int initialCapacity) { }
		public ConcurrentHashMap(int initialCapacity, float loadFactor, int concurrencyLevel) { }

		public override object put(object key, object value) => base.put(key ?? throw new NullPointerException(), value ?? throw new NullPointerException());

		public virtual object putIfAbsent(object key, object value)
		{
			lock (SyncRoot)
			{
				object old = get(key);
				if (old == null)
					put(key, value);
				return old;
			}
		}

		public virtual bool remove(object key, object value)
		{
			lock (SyncRoot)
			{
				if (!containsKey(key) || !Equals(get(key), value))
					return false;
				remove(key);
				return true;
			}
		}
	}

	[Serializable]
	public class CopyOnWriteArraySet : AbstractCollection, Set
	{
		private volatile object[] items = new object[0];

		internal override IEnumerable<object> Items => items;
		public override int size() => items.Length;

		public override bool add(object o)
		{
			lock (this)
			{
				if (items.Contains(o))
					return false;
				items = items.Concat(new[] { o }).ToArray();
				return true;
			}
		}

		public override bool remove(object o)
		{
			lock (this)
			{
				int i = System.Array.IndexOf(items, o);
				if (i < 0)
					return false;
				items = items.Where((x, j) => j != i).ToArray();
				return true;
			}
		}

		public override void clear() => items = new object[0];
	}

	[Serializable]
	public class CopyOnWriteArrayList : AbstractList
	{
		private volatile object[] items = new object[0];

		internal override IEnumerable<object> Items => items;
		public override int size() => items.Length;
		public override object get(int index) => items[index];
		public override bool add(object o) { lock (this) items = items.Concat(new[] { o }).ToArray(); return true; }
		public override void clear() => items = new object[0];

		public override bool remove(object o)
		{
			lock (this)
			{
				int i = System.Array.IndexOf(items, o);
				if (i >= 0)
					remove(i);
				return i >= 0;
			}
		}

		public override object remove(int index)
		{
			lock (this)
			{
				object old = items[index];
				items = items.Where((x, j) => j != index).ToArray();
				return old;
			}
		}

		public override void add(int index, object element)
		{
			lock (this)
				items = items.Take(index).Concat(new[] { element }).Concat(items.Skip(index)).ToArray();
		}

		public override object set(int index, object element)
		{
			lock (this)
			{
				object[] copy = (object[])items.Clone();
				object old = copy[index];
				copy[index] = element;
				items = copy;
				return old;
			}
		}
	}

	public class CountDownLatch : java.lang.Object
	{
		private long count;

		public CountDownLatch(int count)
		{
			if (count < 0)
				throw new IllegalArgumentException("count < 0");
			this.count = count;
		}

		public void countDown()
		{
			lock (this)
			{
				if (count > 0 && --count == 0)
					Monitor.PulseAll(this);
			}
		}

		public long getCount() { lock (this) return count; }

		public void @await()
		{
			lock (this)
				while (count > 0)
					instancehelper_wait(this, 0);
		}

		public bool @await(long timeout, TimeUnit unit)
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(unit.toMillis(timeout));
			lock (this)
			{
				while (count > 0)
				{
					long left = (long)(end - DateTime.UtcNow).TotalMilliseconds;
					if (left <= 0)
						return false;
					instancehelper_wait(this, left);
				}
				return true;
			}
		}
	}

	[Serializable]
	public sealed class TimeUnit : java.lang.Enum
	{
		/// <summary>
		/// Only these two units exist, with ordinals 0 and 1. The Java enum also has NANOSECONDS,
		/// MICROSECONDS, MINUTES, HOURS and DAYS, and there MILLISECONDS is ordinal 2 and SECONDS
		/// is 3.
		/// </summary>
		public static readonly TimeUnit MILLISECONDS = new TimeUnit("MILLISECONDS", 0, 1);
		public static readonly TimeUnit SECONDS = new TimeUnit("SECONDS", 1, 1000);
		private readonly long millis;

		private TimeUnit(string name, int ordinal, long millis) : base(name, ordinal) { this.millis = millis; }

		public static TimeUnit[] values() => new[] { MILLISECONDS, SECONDS };
		/// <summary>
		/// The multiplication here can overflow and wrap. Java's toMillis saturates instead, giving
		/// Long.MAX_VALUE or Long.MIN_VALUE.
		/// </summary>
		public long toMillis(long duration) => duration * millis;
	}

	public interface Executor
	{
		void execute(Runnable command);
	}

	public interface ExecutorService : Executor
	{
		void shutdown();
	}

	public interface ThreadFactory
	{
		java.lang.Thread newThread(Runnable r);
	}

	public interface BlockingQueue : Collection
	{
		bool offer(object o);
		object take();
		object poll(long timeout, TimeUnit unit);
	}

	[Serializable]
	public class RejectedExecutionException : RuntimeException
	{
		public RejectedExecutionException() { }
		public RejectedExecutionException(string message) : base(message) { }
	}

	[Serializable]
	public class LinkedBlockingQueue : AbstractCollection, BlockingQueue
	{
		private readonly LinkedList<object> queue = new LinkedList<object>();
		private readonly int capacity;

		public LinkedBlockingQueue() : this(int.MaxValue) { }
		/// <summary>
		/// The capacity is not checked. Java's LinkedBlockingQueue and ArrayBlockingQueue throw
		/// IllegalArgumentException for a capacity below 1, while here 0 gives a queue whose offer
		/// always fails.
		/// </summary>
		public LinkedBlockingQueue(int capacity) { this.capacity = capacity; }

		internal override IEnumerable<object> Items { get { lock (queue) return queue.ToArray(); } }
		public override int size() { lock (queue) return queue.Count; }
		public override bool add(object o) => offer(o) ? true : throw new IllegalStateException("Queue full");
		public override bool remove(object o) { lock (queue) return queue.Remove(o); }
		public override void clear() { lock (queue) queue.Clear(); }

		public bool offer(object o)
		{
			if (o == null)
				throw new NullPointerException();
			lock (queue)
			{
				if (queue.Count >= capacity)
					return false;
				queue.AddLast(o);
				Monitor.PulseAll(queue);
				return true;
			}
		}

		public object take() => poll(0, null);

		/// <summary>Waits for an element; a null unit waits without limit.</summary>
		public object poll(long timeout, TimeUnit unit)
		{
			DateTime end = unit == null ? DateTime.MaxValue : DateTime.UtcNow.AddMilliseconds(unit.toMillis(timeout));
			lock (queue)
			{
				while (queue.Count == 0)
				{
					if (unit == null)
						instancehelper_wait(queue, 0);
					else
					{
						long left = (long)(end - DateTime.UtcNow).TotalMilliseconds;
						if (left <= 0)
							return null;
						instancehelper_wait(queue, left);
					}
				}
				object first = queue.First.Value;
				queue.RemoveFirst();
				return first;
			}
		}
	}

	[Serializable]
	public class ArrayBlockingQueue : LinkedBlockingQueue
	{
		public ArrayBlockingQueue(int capacity) : base(capacity) { }
	}

	public class ThreadPoolExecutor : java.lang.Object, ExecutorService
	{
		private readonly int corePoolSize;
		private readonly int maximumPoolSize;
		private readonly long keepAliveMillis;
		private readonly BlockingQueue workQueue;
		private readonly ThreadFactory threadFactory;
		private int workers;
		private bool isShutdown;

		public ThreadPoolExecutor(int corePoolSize, int maximumPoolSize, long keepAliveTime, TimeUnit unit, BlockingQueue workQueue, ThreadFactory threadFactory)
		{
			if (corePoolSize < 0 || maximumPoolSize <= 0 || maximumPoolSize < corePoolSize || keepAliveTime < 0)
				throw new IllegalArgumentException();
			this.corePoolSize = corePoolSize;
			this.maximumPoolSize = maximumPoolSize;
			keepAliveMillis = unit.toMillis(keepAliveTime);
			this.workQueue = workQueue ?? throw new NullPointerException();
			this.threadFactory = threadFactory ?? throw new NullPointerException();
		}

		public ThreadPoolExecutor(int corePoolSize, int maximumPoolSize, long keepAliveTime, TimeUnit unit, BlockingQueue workQueue)
			: this(corePoolSize, maximumPoolSize, keepAliveTime, unit, workQueue, new DefaultFactory())
		{
		}

		public void execute(Runnable command)
		{
			if (command == null)
				throw new NullPointerException();
			lock (this)
			{
				if (isShutdown)
					throw new RejectedExecutionException("Executor has been shut down");
				if (workers < corePoolSize)
					StartWorker(command);
				else if (workQueue.offer(command))
				{
					if (workers == 0)
						StartWorker(null);
				}
				else if (workers < maximumPoolSize)
					StartWorker(command);
				else
					throw new RejectedExecutionException("Task rejected: " + workers + " threads busy and the queue is full");
			}
		}

		private void StartWorker(Runnable first)
		{
			workers++;
			threadFactory.newThread(new Worker(this, first)).start();
		}

		private Runnable NextTask()
		{
			while (true)
			{
				bool timed;
				lock (this)
					timed = workers > corePoolSize || isShutdown;
				var task = (Runnable)(timed ? workQueue.poll(isShutdown ? 0 : keepAliveMillis, TimeUnit.MILLISECONDS) : workQueue.take());
				if (task != null && !(task is NoTask))
					return task;
				lock (this)
				{
					if (task is NoTask || workQueue.isEmpty())
					{
						workers--;
						return null;
					}
				}
			}
		}

		/// <summary>Takes no new tasks; queued tasks still run. Behind them each worker finds an
		/// empty task that ends it, so a worker waiting for a task ends too.</summary>
		public void shutdown()
		{
			lock (this)
			{
				isShutdown = true;
				for (int i = 0; i < workers; i++)
					workQueue.offer(new NoTask());
			}
		}

		private sealed class NoTask : java.lang.Object, Runnable
		{
			public void run() { }
		}

		private sealed class Worker : java.lang.Object, Runnable
		{
			private readonly ThreadPoolExecutor pool;
			private Runnable first;

			internal Worker(ThreadPoolExecutor pool, Runnable first) { this.pool = pool; this.first = first; }

			public void run()
			{
				try
				{
					for (Runnable task = first ?? pool.NextTask(); task != null; task = pool.NextTask())
						task.run();
				}
				catch
				{
					// The thread ends with the task's exception; another takes over the queue.
					lock (pool)
					{
						// A worker whose task throws is replaced only when it was the last one and
						// tasks are still queued. Java's ThreadPoolExecutor starts a replacement
						// after any task that ends its worker abruptly, unless the pool is
						// stopping.
						pool.workers--;
						if (pool.workers == 0 && !pool.workQueue.isEmpty())
							pool.StartWorker(null);
					}
					throw;
				}
			}
		}

		private sealed class DefaultFactory : java.lang.Object, ThreadFactory
		{
			public java.lang.Thread newThread(Runnable r) => new java.lang.Thread(r);
		}
	}
}
