// Stand-in for commons-logging: the Log interface and LogFactory. As commons-logging does with
// its "org.apache.commons.logging.Log" setting, LogFactory makes its logs from the class that
// setting names (read from the program's appSettings; the class takes the log name in its
// constructor). Without the setting it uses SimpleLog (info and above to standard error).
using System;
using System.Collections.Concurrent;
using System.Configuration;

namespace org.apache.commons.logging
{
	public interface Log
	{
		void trace(object message);
		void trace(object message, Exception t);
		void debug(object message);
		void debug(object message, Exception t);
		void info(object message);
		void info(object message, Exception t);
		void warn(object message);
		void warn(object message, Exception t);
		void error(object message);
		void error(object message, Exception t);
		void fatal(object message);
		void fatal(object message, Exception t);
		bool isTraceEnabled();
		bool isDebugEnabled();
		bool isInfoEnabled();
		bool isWarnEnabled();
		bool isErrorEnabled();
		bool isFatalEnabled();
	}

	[Serializable]
	public class LogConfigurationException : java.lang.RuntimeException
	{
		public LogConfigurationException(string message, Exception cause) : base(message, cause) { }
	}

	public abstract class LogFactory : java.lang.Object
	{
		public const string LOG_PROPERTY = "org.apache.commons.logging.Log";

		private static readonly ConcurrentDictionary<string, Log> logs = new ConcurrentDictionary<string, Log>();
		private static readonly Lazy<java.lang.Class> logClass = new Lazy<java.lang.Class>(() =>
		{
			string name = ConfigurationManager.AppSettings[LOG_PROPERTY];
			if (string.IsNullOrEmpty(name))
				return null;
			try
			{
				return java.lang.Class.forName(name);
			}
			catch (java.lang.ClassNotFoundException e)
			{
				throw new LogConfigurationException("Log class " + name + " not found", e);
			}
		});

		public static Log getLog(java.lang.Class clazz) => getLog(clazz.getName());

		public static Log getLog(string name) => logs.GetOrAdd(name, Create);

		private static Log Create(string name)
		{
			java.lang.Class c = logClass.Value;
			if (c == null)
				return new SimpleLog(name);
			try
			{
				return (Log)Activator.CreateInstance(c.getType(), name);
			}
			catch (Exception e)
			{
				throw new LogConfigurationException("Could not create log " + c.getName(), e);
			}
		}
	}

	/// <summary>Writes info, warn, error and fatal messages with the log's name to standard error.</summary>
	public class SimpleLog : java.lang.Object, Log
	{
		private readonly string name;

		public SimpleLog(string name) { this.name = name; }

		private void Write(string level, object message, Exception t)
		{
			// The full log name is written here. commons-logging's SimpleLog by default shows only
			// the part after the last dot and reads its format from simplelog properties.
			Console.Error.WriteLine("[" + level + "] " + name + " - " + message + (t == null ? "" : Environment.NewLine + t));
		}

		public void trace(object message) { }
		public void trace(object message, Exception t) { }
		public void debug(object message) { }
		public void debug(object message, Exception t) { }
		public void info(object message) => Write("INFO", message, null);
		public void info(object message, Exception t) => Write("INFO", message, t);
		public void warn(object message) => Write("WARN", message, null);
		public void warn(object message, Exception t) => Write("WARN", message, t);
		public void error(object message) => Write("ERROR", message, null);
		public void error(object message, Exception t) => Write("ERROR", message, t);
		public void fatal(object message) => Write("FATAL", message, null);
		public void fatal(object message, Exception t) => Write("FATAL", message, t);
		/// <summary>
		/// The levels are fixed at info and above. commons-logging's SimpleLog takes its level from
		/// the simplelog.defaultlog setting or from a per-log setting.
		/// </summary>
		public bool isTraceEnabled() => false;
		public bool isDebugEnabled() => false;
		public bool isInfoEnabled() => true;
		public bool isWarnEnabled() => true;
		public bool isErrorEnabled() => true;
		public bool isFatalEnabled() => true;
	}
}
