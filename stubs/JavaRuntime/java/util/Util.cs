// Stand-in for java.util's Timer/TimerTask, Date (its year/month/... fields in local time) and UUID.
// A Timer runs its tasks one at a time (each task on a System.Threading.Timer, serialized by the
// Timer's lock); cancel stops them.
using System;
using System.Collections.Generic;

namespace java.util
{
	public abstract class TimerTask : java.lang.Object, java.lang.Runnable
	{
		internal System.Threading.Timer timer;
		internal Timer owner;
		private bool cancelled;

		protected TimerTask() { }

		public abstract void run();

		public virtual bool cancel()
		{
			lock (this)
			{
				// This is true even when a one-shot task has already run, where Java returns
				// false.
				bool wasScheduled = timer != null && !cancelled;
				cancelled = true;
				timer?.Dispose();
				owner?.Forget(this);
				return wasScheduled;
			}
		}

		internal void Fire()
		{
			lock (owner.Lock)
			{
				if (cancelled)
					return;
				try
				{
					run();
				}
				catch (System.Exception e)
				{
					// Unlike Java, where an exception ends the timer thread and cancels the Timer,
					// the error is printed and other tasks go on.
					Console.Error.WriteLine("Exception in timer task: " + e);
				}
			}
		}

		internal bool Cancelled => cancelled;
	}

	public class Timer : java.lang.Object
	{
		private readonly List<TimerTask> tasks = new List<TimerTask>();
		private bool cancelled;
		internal readonly object Lock = new object();

		public Timer() { }
		/// <summary>
		/// The daemon flag and the name are ignored; tasks run as thread-pool timer callbacks,
		/// which never keep the process alive.
		/// </summary>
		public Timer(bool isDaemon) { }
		public Timer(string name) { }
		public Timer(string name, bool isDaemon) { }

		public void schedule(TimerTask task, long delay) => Schedule(task, delay, System.Threading.Timeout.Infinite);

		public void schedule(TimerTask task, long delay, long period)
		{
			if (period <= 0)
				throw new java.lang.IllegalArgumentException("Non-positive period.");
			Schedule(task, delay, period);
		}

		private void Schedule(TimerTask task, long delay, long period)
		{
			if (delay < 0)
				throw new java.lang.IllegalArgumentException("Negative delay.");
			lock (tasks)
			{
				if (cancelled)
					throw new java.lang.IllegalStateException("Timer already cancelled.");
				if (task.timer != null || task.Cancelled)
					throw new java.lang.IllegalStateException("Task already scheduled or cancelled");
				task.owner = this;
				tasks.Add(task);
				task.timer = new System.Threading.Timer(_ => task.Fire(), null, delay, period);
			}
		}

		internal void Forget(TimerTask task)
		{
			lock (tasks)
				tasks.Remove(task);
		}

		public void cancel()
		{
			TimerTask[] all;
			lock (tasks)
			{
				cancelled = true;
				all = tasks.ToArray();
			}
			foreach (TimerTask t in all)
				t.cancel();
		}

		/// <summary>Cancelled tasks leave the timer at once here, so nothing is left to purge.</summary>
		public int purge() => 0;
	}

	[Serializable]
	public class Date : java.lang.Object
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private readonly long time;

		public Date() : this((long)(DateTime.UtcNow - Epoch).TotalMilliseconds) { }
		public Date(long time) { this.time = time; }
		/// <summary>Local time; year counts from 1900, month from 0; out-of-range fields carry over.</summary>
		public Date(int year, int month, int date, int hrs, int min, int sec)
			: this(FromDateTime(new DateTime(1900 + year, 1, 1, 0, 0, 0, DateTimeKind.Local).AddMonths(month).AddDays(date - 1).AddHours(hrs).AddMinutes(min).AddSeconds(sec)).time) { }

		public new virtual object clone() => new Date(time);
		internal DateTime ToDateTime() => Epoch.AddMilliseconds(time);
		internal static Date FromDateTime(DateTime d) => new Date((long)(d.ToUniversalTime() - Epoch).TotalMilliseconds);
		private DateTime Local => ToDateTime().ToLocalTime();
		public int getYear() => Local.Year - 1900;
		public int getMonth() => Local.Month - 1;
		public int getDate() => Local.Day;
		public int getHours() => Local.Hour;
		public int getMinutes() => Local.Minute;
		public int getSeconds() => Local.Second;
		public int compareTo(object o) => time.CompareTo(((Date)o).time);
		public override bool equals(object obj) => obj is Date d && d.time == time;
		public override int hashCode() => (int)time ^ (int)(time >> 32);
		/// <summary>
		/// Java's format also has the time zone between the seconds and the year, but this stub
		/// leaves it out.
		/// </summary>
		public override string toString() => ToDateTime().ToLocalTime().ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed class UUID : java.lang.Object
	{
		private readonly Guid guid;
		private UUID(Guid guid) { this.guid = guid; }
		public static UUID randomUUID() => new UUID(Guid.NewGuid());
		public override string toString() => guid.ToString("D");
		public override bool equals(object obj) => obj is UUID u && u.guid == guid;
		public override int hashCode() => guid.GetHashCode();
	}
}
