// Stand-in for java.lang.Throwable and the exception classes the converted code throws or
// catches, on System.Exception as in IKVM: the cause is the InnerException, getMessage the Java
// message (null allowed), toString "class: message".
using System;
using System.Runtime.Serialization;

namespace java.lang
{
	[Serializable]
	public class Throwable : System.Exception
	{
		private readonly string message;
		private readonly System.Exception cause;

		public Throwable() : this(null, null) { }
		public Throwable(string message) : this(message, null) { }
		public Throwable(System.Exception cause) : this(cause == null ? null : instancehelper_toString(cause), cause) { }
		public Throwable(string message, System.Exception cause) : base(message, cause)
		{
			this.message = message;
			this.cause = cause;
		}
		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// base.Message is .NET's own property, which turns a null message into its default
			// text. After deserialization getMessage therefore no longer returns null as Java's
			// would.
			message = base.Message;
			cause = InnerException;
		}

		public virtual string getMessage() => message;
		public virtual string getLocalizedMessage() => getMessage();
		public virtual System.Exception getCause() => cause;

		public override string Message => message ?? "";
		public virtual string toString() => instancehelper_toString(this);
		public override string ToString() => toString() + (StackTrace == null ? "" : Environment.NewLine + StackTrace);

		/// <summary>IKVM's __&lt;suppressFillInStackTrace&gt;() (under the decompiler's name), called
		/// before a throw; a .NET exception takes its trace when thrown, so there is nothing to do.</summary>
		public static void __n350b49d78442d68bfb57f494()
		{
		}

		public static string instancehelper_getMessage(System.Exception e) => e is Throwable t ? t.getMessage() : e.Message;
		public static System.Exception instancehelper_getCause(System.Exception e) => e is Throwable t ? t.getCause() : e.InnerException;

		/// <summary>A .NET exception's trace is set by throwing it; a new trace is not taken.</summary>
		public static void instancehelper_setStackTrace(System.Exception e, StackTraceElement[] stackTrace)
		{
			// Only a null array is refused here. Java's setStackTrace also throws
			// NullPointerException when any element is null.
			if (stackTrace == null)
				throw new NullPointerException();
		}

		public static string instancehelper_toString(System.Exception e)
		{
			string msg = e is Throwable t ? t.getLocalizedMessage() : e.Message;
			return Class.forType(e.GetType()).getName() + (msg != null ? ": " + msg : "");
		}
	}

	[Serializable]
	public sealed class StackTraceElement : Object
	{
		private readonly string declaringClass, methodName, fileName;
		private readonly int lineNumber;

		public StackTraceElement(string declaringClass, string methodName, string fileName, int lineNumber)
		{
			this.declaringClass = declaringClass;
			this.methodName = methodName;
			this.fileName = fileName;
			this.lineNumber = lineNumber;
		}

		/// <summary>
		/// Java prints "(Unknown Source)" when fileName is null and "(Native Method)" for line
		/// number -2, and it leaves out the line number when that is negative. This stub always
		/// prints fileName:lineNumber.
		/// </summary>
		public override string toString() => declaringClass + "." + methodName + "(" + fileName + ":" + lineNumber + ")";
	}

	[Serializable]
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(System.Exception cause) : base(cause) { }
		public Exception(string message, System.Exception cause) : base(message, cause) { }
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(System.Exception cause) : base(cause) { }
		public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
		protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		public Error(string message, System.Exception cause) : base(message, cause) { }
		protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
		public IllegalArgumentException(System.Exception cause) : base(cause) { }
		public IllegalArgumentException(string message, System.Exception cause) : base(message, cause) { }
	}

	[Serializable]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException(string message, System.Exception cause) : base(message, cause) { }
	}

	[Serializable]
	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }
		public NumberFormatException(string message) : base(message) { }
	}

	[Serializable]
	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	[Serializable]
	public class ClassCastException : RuntimeException
	{
		public ClassCastException() { }
		public ClassCastException(string message) : base(message) { }
	}

	[Serializable]
	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException() { }
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	[Serializable]
	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
	}

	[Serializable]
	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException(string message) : base(message) { }
	}

	[Serializable]
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}

	[Serializable]
	public class InterruptedException : Exception
	{
		public InterruptedException() { }
		public InterruptedException(string message) : base(message) { }
	}

	[Serializable]
	public class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException() { }
		public ReflectiveOperationException(string message) : base(message) { }
		public ReflectiveOperationException(string message, System.Exception cause) : base(message, cause) { }
	}

	[Serializable]
	public class ClassNotFoundException : ReflectiveOperationException
	{
		public ClassNotFoundException(string message) : base(message) { }
	}

	[Serializable]
	public class InstantiationException : ReflectiveOperationException
	{
		public InstantiationException(string message) : base(message) { }
	}

	[Serializable]
	public class IllegalAccessException : ReflectiveOperationException
	{
		public IllegalAccessException(string message) : base(message) { }
	}

	[Serializable]
	public class NoSuchMethodException : ReflectiveOperationException
	{
		public NoSuchMethodException(string message) : base(message) { }
	}

	[Serializable]
	public class NoSuchFieldException : ReflectiveOperationException
	{
		public NoSuchFieldException(string message) : base(message) { }
	}

	[Serializable]
	public class NoSuchFieldError : Error
	{
		public NoSuchFieldError() { }
		public NoSuchFieldError(string message) : base(message) { }
	}
}
