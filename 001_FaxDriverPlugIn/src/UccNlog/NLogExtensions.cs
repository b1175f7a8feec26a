/*
 * Adds Trace-level helpers that prefix a message with the calling method's name and source line.
 * Every public overload goes through the short internal overload, which captures the stack frame
 * two levels up. The long overload then formats the text and logs it, with or without an
 * exception.
 */
using System;
using System.Diagnostics;

using NLog;
using NLog.Config;
using NLog.Targets;
using System.Reflection;

namespace UccNlog
{
    public static class NLogExtensions
	{
		public static void TraceMethod(this Logger logger)
		{
			TraceMethodInternal(logger, "entered");
		}

		public static void TraceMethod(this Logger logger, string message)
		{
			TraceMethodInternal(logger, message);
		}

		public static void TraceMethodException(this Logger logger, string message, Exception exception)
		{
			TraceMethodInternal(logger, message, exception, args: new object[0]);
		}

		public static void TraceMethod(this Logger logger, string message, params object[] args)
		{
			TraceMethodInternal(logger, message, null, args);
		}

		public static void TraceMethodException(this Logger logger, string message, Exception exception, params object[] args)
		{
			TraceMethodInternal(logger, message, exception, args);
		}


		private static void TraceMethodInternal(this Logger logger, string message, Exception exception = null, params object[] args)
		{
            // Frame 0 is this method and frame 1 is the public overload, so frame 2 is its caller.
            // A public overload that called the long overload directly, or an added wrapper layer,
            // would report the wrong method.
            TraceMethodInternal(logger, new StackFrame(2, true), message, exception, false, args);
		}

        private static void TraceMethodInternal(this Logger logger, StackFrame callersFrame, string message, Exception exception = null, bool showTypeName = false, params object[] args)
        {
            var declaringType = string.Empty;
            if (showTypeName)
            {
                var declaringObject = callersFrame.GetMethod().DeclaringType;
                if (declaringObject != null)
                    declaringType = declaringObject.FullName;
            }

            var callersMethod = callersFrame.GetMethod().Name;
            var callersLine = callersFrame.GetFileLineNumber();
            // The message is treated as a format string only when args are given; then literal
            // braces must be doubled.
            var customMessage = (args == null || args.Length == 0) ? message : string.Format(message, args);

            var finalMessage = string.Format("{0}{1}{2} at line {3}: {4}",
                declaringType, showTypeName ? "." : string.Empty,
                callersMethod, callersLine,
                customMessage);
            if (exception == null)
                logger.Trace(finalMessage);
            else
                logger.TraceException(finalMessage, exception);
        }
    }
}
