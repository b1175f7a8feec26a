using System;
using System.Diagnostics;
using System.Linq;
using NLog;

namespace UccNlog
{
    /// <summary>
    /// Trace helpers that prefix the message with the calling method's name and source line.
    /// </summary>
    public static class NLogExtensions
    {
        /// <summary>
        /// trace method beginning
        /// </summary>
        /// <param name="logger"></param>
        public static void TraceMethod(this Logger logger)
        {
            TraceMethodInternal(logger, "entered", null);
        }

        /// <summary>
        /// treace method with message
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        public static void TraceMethod(this Logger logger, string message)
        {
            TraceMethodInternal(logger, message, null);
        }

        /// <summary>
        /// trace method with exception
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="exception"></param>
        public static void TraceMethodException(this Logger logger, string message, Exception exception)
        {
            TraceMethodInternal(logger, message, exception);
        }

        /// <summary>
        /// treace method with message
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        public static void TraceMethod(this Logger logger, string message, params object[] args)
        {
            TraceMethodInternal(logger, message, null, args);
        }

        /// <summary>
        /// trace method with exception
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        /// <param name="args"></param>
        public static void TraceMethodException(this Logger logger, string message, Exception exception, params object[] args)
        {
            TraceMethodInternal(logger, message, exception, args);
        }

        /// <summary>
        /// Frame 2 skips this method and the public overload, so the frame taken is the code that
        /// called TraceMethod. Any extra wrapper layer would shift this depth.
        /// </summary>
        private static void TraceMethodInternal(this Logger logger, string message, Exception exception = null, params object[] args)
        {
            TraceMethodInternal(logger, new StackFrame(2, true), message, exception, false, args);
        }

        private static void TraceMethodInternal(this Logger logger, StackFrame callersFrame, string message, Exception exception = null, bool showTypeName = false, params object[] args)
        {
            // retrieve the needed objecs from the caller
            string typeName = string.Empty;
            if (showTypeName == true)
            {
                Type methodDeclaringType = callersFrame.GetMethod().DeclaringType;
                if (methodDeclaringType != null)
                {
                    typeName = methodDeclaringType.FullName;
                }
            }
            var methodName = callersFrame.GetMethod().Name;
            // The line number is 0 when no pdb symbols are deployed.
            var lineNumber = callersFrame.GetFileLineNumber();

            // The message is passed through string.Format only when args are given, so literal
            // braces in a message without args are logged as they are.
            string formatted = (args == null || args.Length == 0) ? message : string.Format(message, args);

            // call the logger with the formatted text
            string msgStr = string.Format("{0}{1}{2} at line {3}: {4}", typeName, showTypeName == true ? "." : string.Empty, methodName, lineNumber, formatted);
            if (exception == null)
            {
                logger.Trace(msgStr);
            }
            else
            {
                logger.TraceException(msgStr, exception);
            }
        }
    }
}
