// Stand-in for java.io's character readers: Reader, InputStreamReader (bytes decoded with a named
// charset) and BufferedReader.
using System.Text;

namespace java.io
{
	public abstract class Reader : java.lang.Object, System.IDisposable
	{
		public abstract int read(char[] cbuf, int off, int len);

		public virtual int read()
		{
			char[] one = new char[1];
			return read(one, 0, 1) < 0 ? -1 : one[0];
		}

		public virtual void close() { }
		public void Dispose() => close();
	}

	public class InputStreamReader : Reader
	{
		private readonly InputStream @in;
		private readonly Decoder decoder;
		private readonly byte[] bytes = new byte[4096];
		private bool eof;

		public InputStreamReader(InputStream @in) : this(@in, "UTF-8") { }

		public InputStreamReader(InputStream @in, string charsetName)
		{
			this.@in = @in;
			try { decoder = Encoding.GetEncoding(charsetName).GetDecoder(); }
			catch (System.ArgumentException) { throw new UnsupportedEncodingException(charsetName); }
		}

		public override int read(char[] cbuf, int off, int len)
		{
			if (len == 0)
				return 0;
			while (!eof)
			{
				int n = @in.read(bytes, 0, System.Math.Min(bytes.Length, len));
				eof = n < 0;
				int chars = decoder.GetChars(bytes, 0, eof ? 0 : n, cbuf, off, eof);
				if (chars > 0)
					return chars;
			}
			return -1;
		}

		public override void close() => @in.close();
	}

	public class BufferedReader : Reader
	{
		private readonly Reader @in;
		public BufferedReader(Reader @in) { this.@in = @in; }
		/// <summary>
		/// Reads go straight to the wrapped reader with no buffer of their own, and there is no
		/// readLine, unlike Java's BufferedReader.
		/// </summary>
		public override int read(char[] cbuf, int off, int len) => @in.read(cbuf, off, len);
		public override void close() => @in.close();
	}

	[System.Serializable]
	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
	}
}
