// Stand-in for java.io over System.IO: File (a path), the byte streams the converted code opens,
// IOException and Serializable.
using System;
using System.IO;

namespace java.io
{
	/// <summary>IKVM's "ghost" form of the Java interface: classes implement __Interface, and a
	/// value of type Serializable wraps the object (the field under the decompiler's name).</summary>
	public struct Serializable
	{
		public object __n419d09ce27d40ccf8a2fb2a7;

		public static Serializable Cast(object obj)
		{
			if (obj != null && !(obj is __Interface) && !obj.GetType().IsSerializable)
				throw new java.lang.ClassCastException(obj.GetType().FullName + " cannot be cast to java.io.Serializable");
			Serializable s;
			s.__n419d09ce27d40ccf8a2fb2a7 = obj;
			return s;
		}

		public interface __Interface
		{
		}
	}

	[Serializable]
	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
		public IOException(System.Exception cause) : base(cause) { }
	}

	[Serializable]
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	[Serializable]
	public class File : java.lang.Object
	{
		private readonly string path;

		public File(string pathname) { path = pathname ?? throw new java.lang.NullPointerException(); }
		public File(string parent, string child) { path = parent == null ? child : Path.Combine(parent, child); }
		public File(File parent, string child) : this(parent?.path, child) { }

		public string getPath() => path;
		public string getName() => Path.GetFileName(path);
		/// <summary>
		/// Path.GetFullPath also resolves "." and ".." segments, whereas Java's getAbsolutePath
		/// only puts the working directory in front and leaves them as written.
		/// </summary>
		public string getAbsolutePath() => Path.GetFullPath(path);
		public bool exists() => System.IO.File.Exists(path) || Directory.Exists(path);
		public bool isFile() => System.IO.File.Exists(path);
		public bool isDirectory() => Directory.Exists(path);
		/// <summary>
		/// True for any existing file or directory without checking access rights, unlike Java,
		/// which reports whether the program may read it.
		/// </summary>
		public bool canRead() => isFile() || isDirectory();
		public long length() => isFile() ? new FileInfo(path).Length : 0L;

		public bool delete()
		{
			try
			{
				if (isFile()) System.IO.File.Delete(path);
				else if (isDirectory()) Directory.Delete(path);
				else return false;
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public bool createNewFile()
		{
			try
			{
				using (new FileStream(path, FileMode.CreateNew)) { }
				return true;
			}
			catch (System.IO.IOException) when (exists())
			{
				return false;
			}
			catch (System.Exception e)
			{
				throw new IOException(e.Message);
			}
		}

		public static File createTempFile(string prefix, string suffix) => createTempFile(prefix, suffix, null);

		public static File createTempFile(string prefix, string suffix, File directory)
		{
			if (prefix == null || prefix.Length < 3)
				throw new java.lang.IllegalArgumentException("Prefix string too short");
			string dir = directory?.path ?? Path.GetTempPath();
			while (true)
			{
				string name = Path.Combine(dir, prefix + Guid.NewGuid().ToString("N").Substring(0, 12) + (suffix ?? ".tmp"));
				try
				{
					using (new FileStream(name, FileMode.CreateNew)) { }
					return new File(name);
				}
				catch (System.IO.IOException) when (System.IO.File.Exists(name))
				{
				}
				catch (System.Exception e)
				{
					throw new IOException(e.Message);
				}
			}
		}

		/// <summary>
		/// Paths compare by exact, case-sensitive text on every platform, whereas Java's File
		/// ignores case when comparing paths on Windows.
		/// </summary>
		public override bool equals(object obj) => obj is File f && f.path == path;
		public override int hashCode() => path.GetHashCode();
		public override string toString() => path;
	}

	public abstract class InputStream : java.lang.Object, IDisposable
	{
		public abstract int read();

		public virtual int read(byte[] b) => read(b, 0, b.Length);

		public virtual int read(byte[] b, int off, int len)
		{
			int i = 0;
			for (; i < len; i++)
			{
				int c = read();
				if (c < 0)
					return i == 0 ? -1 : i;
				b[off + i] = (byte)c;
			}
			return i;
		}

		public virtual void close() { }
		public void Dispose() => close();
	}

	public abstract class OutputStream : java.lang.Object, IDisposable
	{
		public abstract void write(int b);
		public virtual void write(byte[] b) => write(b, 0, b.Length);

		public virtual void write(byte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++)
				write(b[off + i]);
		}

		public virtual void flush() { }
		/// <summary>
		/// Closing flushes first, unlike Java's OutputStream, whose close and flush both do
		/// nothing.
		/// </summary>
		public virtual void close() => flush();
		public void Dispose() => close();
	}

	/// <summary>An InputStream over a .NET stream (end of stream: -1; IO faults: IOException).</summary>
	public class FileInputStream : InputStream
	{
		private readonly Stream stream;

		public FileInputStream(File file)
		{
			try { stream = new FileStream(file.getPath(), FileMode.Open, FileAccess.Read); }
			catch (System.Exception e) { throw new FileNotFoundException(file.getPath() + " (" + e.Message + ")"); }
		}

		public override int read() => Wrap(() => stream.ReadByte());

		public override int read(byte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			int n = Wrap(() => stream.Read(b, off, len));
			return n == 0 ? -1 : n;
		}

		public override void close() => stream.Dispose();

		internal static T Wrap<T>(Func<T> io)
		{
			try { return io(); }
			catch (System.IO.IOException e) { throw new IOException(e.Message, e); }
			catch (ObjectDisposedException e) { throw new IOException("Stream Closed", e); }
		}
	}

	public class FileOutputStream : OutputStream
	{
		private readonly Stream stream;

		public FileOutputStream(File file) : this(file, false) { }

		public FileOutputStream(File file, bool append)
		{
			try { stream = new FileStream(file.getPath(), append ? FileMode.Append : FileMode.Create, FileAccess.Write); }
			catch (System.Exception e) { throw new FileNotFoundException(file.getPath() + " (" + e.Message + ")"); }
		}

		public override void write(int b) => FileInputStream.Wrap(() => { stream.WriteByte((byte)b); return 0; });
		public override void write(byte[] b, int off, int len) => FileInputStream.Wrap(() => { stream.Write(b, off, len); return 0; });
		public override void flush() => FileInputStream.Wrap(() => { stream.Flush(); return 0; });
		public override void close() => stream.Dispose();
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf;
		private int pos;

		public ByteArrayInputStream(byte[] buf) { this.buf = buf; }
		public override int read() => pos < buf.Length ? buf[pos++] : -1;

		public override int read(byte[] b, int off, int len)
		{
			// A zero-length read at the end gives 0 here, while Java's ByteArrayInputStream gives
			// -1 once the buffer is used up, whatever the length asked for.
			if (pos >= buf.Length)
				return len == 0 ? 0 : -1;
			int n = System.Math.Min(len, buf.Length - pos);
			Array.Copy(buf, pos, b, off, n);
			pos += n;
			return n;
		}
	}

	public class FilterInputStream : InputStream
	{
		protected volatile InputStream @in;
		protected FilterInputStream(InputStream @in) { this.@in = @in; }
		public override int read() => @in.read();
		public override int read(byte[] b, int off, int len) => @in.read(b, off, len);
		public override void close() => @in.close();
	}

	public class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;
		public FilterOutputStream(OutputStream @out) { this.@out = @out; }
		public override void write(int b) => @out.write(b);
		/// <summary>
		/// The whole range goes to the wrapped stream in one call, unlike Java's
		/// FilterOutputStream, which sends each byte through write(int), so a subclass that
		/// overrides only write(int) does not see these bytes here.
		/// </summary>
		public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
		public override void flush() => @out.flush();

		public override void close()
		{
			try { flush(); }
			finally { @out.close(); }
		}
	}

	/// <summary>The .NET file streams buffer already; these add nothing.</summary>
	public class BufferedInputStream : FilterInputStream
	{
		public BufferedInputStream(InputStream @in) : base(@in) { }
	}

	public class BufferedOutputStream : FilterOutputStream
	{
		public BufferedOutputStream(OutputStream @out) : base(@out) { }
	}
}
