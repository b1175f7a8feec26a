/*
 * Adapts a log4net logger to the commons-logging Log interface. The constructor fetches a named
 * log4net ILog, and most level methods and level checks forward to its matching member. ILog has
 * no trace member, so trace logging and its level check unwrap the underlying core ILogger and use
 * Level.Trace directly.
 */
using log4net;
using log4net.Core;
using org.apache.commons.logging;
using System;

namespace de.cyteren.logging
{
	public class Log4NLogger : java.lang.Object, Log
	{
		
		private readonly ILog log;

		public virtual void  trace(System.Object message, System.Exception exception)
		{
			// The cast requires the ILog from LogManager to implement ILoggerWrapper; otherwise it
			// throws InvalidCastException.
			log4net.Core.ILogger logger = ((ILoggerWrapper) this.log).Logger;
			// log4net's first Log argument is the caller stack boundary type, which it uses to
			// find the calling frame for location info.
			logger.Log(ikvm.runtime.Util.getClassFromObject(logger).GetType(), Level.Trace, message, exception);
		}
		public Log4NLogger(System.String name)
		{
			this.log = LogManager.GetLogger(name);
		}
		public virtual void  debug(System.Object message)
		{
			this.log.Debug(message);
		}
		public virtual void  debug(System.Object message, System.Exception exception)
		{
			this.log.Debug(message, exception);
		}
		public virtual void  error(System.Object message)
		{
			this.log.Error(message);
		}
		public virtual void  error(System.Object message, System.Exception exception)
		{
			this.log.Error(message, exception);
		}
		public virtual void  fatal(System.Object message)
		{
			this.log.Fatal(message);
		}
		public virtual void  fatal(System.Object message, System.Exception exception)
		{
			this.log.Fatal(message, exception);
		}
		public virtual void  info(System.Object message)
		{
			this.log.Info(message);
		}
		public virtual void  info(System.Object message, System.Exception exception)
		{
			this.log.Info(message, exception);
		}
		public virtual bool isDebugEnabled()
		{
			return this.log.IsDebugEnabled;
		}
		public virtual bool isErrorEnabled()
		{
			return this.log.IsErrorEnabled;
		}
		public virtual bool isFatalEnabled()
		{
			return this.log.IsFatalEnabled;
		}
		public virtual bool isInfoEnabled()
		{
			return this.log.IsInfoEnabled;
		}
		public virtual bool isTraceEnabled()
		{
			// The same unwrapping as in trace, so the check and the write both test Level.Trace.
			log4net.Core.ILogger logger = ((ILoggerWrapper) this.log).Logger;
			return logger.IsEnabledFor(Level.Trace);
		}
		public virtual bool isWarnEnabled()
		{
			return this.log.IsWarnEnabled;
		}
		public virtual void trace(System.Object message)
		{
			// A null exception logs the message alone at trace level.
			this.trace(message, null);
		}
		public virtual void  warn(System.Object message)
		{
			this.log.Warn(message);
		}
		public virtual void  warn(System.Object message, System.Exception exception)
		{
			this.log.Warn(message, exception);
		}
	}
}
