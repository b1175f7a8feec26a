using System;
using System.Diagnostics;

using NLog;

using UccAPI;

namespace UccNlog
{
	/// <summary>
	/// NLog custom design. "Trace" logging of methods.
	/// </summary>
    public static class NLogExtensions
    {
		public static void TraceMethod(this Logger logger)
		{
			logger.TraceMethodInternal("entered");
		}

		public static void TraceMethod(this Logger logger, string message)
		{
			logger.TraceMethodInternal(message);
		}

		public static void TraceMethodException(this Logger logger, string message, Exception exception)
		{
			logger.TraceMethodInternal(message, exception);
		}

		public static void TraceMethod(this Logger logger, string message, params object[] args)
		{
			logger.TraceMethodInternal(message, null, args);
		}

		public static void TraceMethodException(this Logger logger, string message, Exception exception, params object[] args)
		{
			logger.TraceMethodInternal(message, exception, args);
		}

		/// <summary>
		/// Frame 2 skips this method and the public TraceMethod overload, so it points at the code
		/// that called TraceMethod.
		/// </summary>
		private static void TraceMethodInternal(this Logger logger, String message, Exception exception = null, params object[] args)
		{
			logger.TraceMethodInternal(new StackFrame(2, true), message, exception, false, args);
		}

		// callersFrame / StackFrame to query about the caller; message / message text to put into the trace; exception is an optional exception,
		// showTypeName / whether to prefix the declaring type's name, args / additional args to pass to the format
		private static void TraceMethodInternal(this Logger logger, StackFrame callersFrame, String message, Exception exception = null, bool showTypeName = false, params object[] args)
		{
			string typeName = String.Empty;
			if (showTypeName)
			{
				Type type = callersFrame.GetMethod().DeclaringType;
				if (type != null)
					typeName = type.FullName;
			}

			String methodName = callersFrame.GetMethod().Name;
			// Returns 0 when no symbol file is available.
			int lineNum = callersFrame.GetFileLineNumber();
			// The message goes through String.Format only when args are given; then literal braces
			// must be doubled or a FormatException is thrown.
			string formatted = (args == null || args.Length == 0) ? message : String.Format(message, args);
			String formattedMessage = String.Format("{0}{1}{2} at line {3}: {4}", typeName, showTypeName ? "." : String.Empty, methodName, lineNum, formatted);

			if (exception == null)
			{
				logger.Trace(formattedMessage);
			}
			else
			{
				logger.TraceException(formattedMessage, exception);
			}
		}
	}
}
