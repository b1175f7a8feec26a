// Stand-in for java.lang.Thread, ThreadGroup, ThreadLocal and Runtime over System.Threading: a
// Thread runs run() (or its Runnable) on a .NET thread, daemon = background thread; an exception
// leaving run() goes to the thread's UncaughtExceptionHandler. Shutdown hooks run at process exit.
using System;
using System.Threading;

namespace java.lang
{
	public class Thread : Object, Runnable
	{
		private static long nextId;
		[ThreadStatic] private static Thread current;

		private readonly Runnable target;
		private readonly ThreadGroup group;
		private readonly long id = Interlocked.Increment(ref nextId);
		private string name;
		private bool daemon;
		private UncaughtExceptionHandler handler;
		private System.Threading.Thread thread;

		public Thread() : this(null, null, null) { }
		public Thread(Runnable target) : this(null, target, null) { }
		public Thread(string name) : this(null, null, name) { }
		public Thread(Runnable target, string name) : this(null, target, name) { }
		public Thread(ThreadGroup group, Runnable target) : this(group, target, null) { }

		public Thread(ThreadGroup group, Runnable target, string name)
		{
			this.group = group;
			this.target = target;
			this.name = name ?? "Thread-" + id;
		}

		public virtual void run() => target?.run();

		public void start()
		{
			lock (this)
			{
				if (thread != null)
					throw new IllegalThreadStateException();
				thread = new System.Threading.Thread(Run) { IsBackground = daemon, Name = name };
			}
			thread.Start();
		}

		private void Run()
		{
			current = this;
			try
			{
				run();
			}
			catch (System.Exception e) when (!(e is ThreadAbortException))
			{
				if (handler != null)
					handler.uncaughtException(this, e);
				else
					Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
			}
		}

		public static Thread currentThread()
		{
			if (current == null)
				current = new Thread(null, null, System.Threading.Thread.CurrentThread.Name ?? "main") { thread = System.Threading.Thread.CurrentThread };
			return current;
		}

		public void join() => join(0);

		public void join(long millis)
		{
			try
			{
				// Negative millis go straight to Join, so -1 (Timeout.Infinite) waits forever and
				// other negatives throw ArgumentOutOfRangeException. Java's join throws
				// IllegalArgumentException for any negative value.
				thread?.Join(millis == 0 ? Timeout.Infinite : (int)millis);
			}
			catch (ThreadInterruptedException)
			{
				throw new InterruptedException();
			}
		}

		public void interrupt() => thread?.Interrupt();
		public long getId() => id;
		public string getName() => name;
		public void setName(string name) => this.name = name;
		/// <summary>
		/// Java throws IllegalThreadStateException once the thread is alive. Here the flag is only
		/// stored and has no effect after start.
		/// </summary>
		public void setDaemon(bool on) => daemon = on;
		public ClassLoader getContextClassLoader() => Class.forType(typeof(Thread)).getClassLoader();
		public void setUncaughtExceptionHandler(UncaughtExceptionHandler handler) => this.handler = handler;
		public override string toString() => "Thread[" + name + "]";

		public interface UncaughtExceptionHandler
		{
			void uncaughtException(Thread t, System.Exception e);
		}
	}

	[Serializable]
	public class IllegalThreadStateException : IllegalArgumentException
	{
	}

	public class ThreadGroup : Object
	{
		private readonly string name;
		public ThreadGroup(string name) { this.name = name; }
		public string getName() => name;
	}

	public class ThreadLocal : Object
	{
		private readonly System.Threading.ThreadLocal<object[]> slot = new System.Threading.ThreadLocal<object[]>();

		protected virtual object initialValue() => null;

		public virtual object get()
		{
			if (slot.Value == null)
				slot.Value = new[] { initialValue() };
			return slot.Value[0];
		}

		public virtual void set(object value) => slot.Value = new[] { value };
		public virtual void remove() => slot.Value = null;
	}

	public class Runtime : Object
	{
		private static readonly Runtime runtime = new Runtime();

		private Runtime() { }

		public static Runtime getRuntime() => runtime;

		/// <summary>The hook thread is started and waited for when the process exits.</summary>
		public void addShutdownHook(Thread hook)
		{
			// Each hook gets its own ProcessExit handler, so hooks run one after another. Java
			// starts all hooks together and lets them run concurrently.
			AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
			{
				hook.start();
				hook.join();
			};
		}

	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class DeprecatedAttribute : Attribute
	{
		public DeprecatedAttribute() { }
		public DeprecatedAttribute(object[] definition) { }
	}
}
