// Stand-in for java.security's MessageDigest and digest streams over
// System.Security.Cryptography ("MD5", "SHA"/"SHA-1", "SHA-256").
using System;
using System.Security.Cryptography;
using java.io;

namespace java.security
{
	[Serializable]
	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message) : base(message) { }
	}

	[Serializable]
	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string message) : base(message) { }
	}

	public sealed class MessageDigest : java.lang.Object
	{
		private readonly string algorithm;
		private HashAlgorithm hash;

		private MessageDigest(string algorithm)
		{
			this.algorithm = algorithm;
			hash = Create(algorithm);
		}

		private static HashAlgorithm Create(string algorithm)
		{
			switch (algorithm.ToUpperInvariant())
			{
				case "MD5": return MD5.Create();
				case "SHA": case "SHA1": case "SHA-1": return SHA1.Create();
				case "SHA-256": return SHA256.Create();
				// Only these names are known, so others that Java's default providers supply, such
				// as "SHA-512", make getInstance throw NoSuchAlgorithmException.
				default: return null;
			}
		}

		public static MessageDigest getInstance(string algorithm)
		{
			if (algorithm == null || Create(algorithm) == null)
				throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			return new MessageDigest(algorithm);
		}

		public void update(byte input) => update(new[] { input }, 0, 1);
		public void update(byte[] input) => update(input, 0, input.Length);
		public void update(byte[] input, int offset, int len) => hash.TransformBlock(input, offset, len, null, 0);

		public byte[] digest()
		{
			hash.TransformFinalBlock(new byte[0], 0, 0);
			byte[] result = hash.Hash;
			reset();
			return result;
		}

		public byte[] digest(byte[] input)
		{
			update(input);
			return digest();
		}

		public void reset()
		{
			hash.Dispose();
			hash = Create(algorithm);
		}
	}

	public class DigestInputStream : FilterInputStream
	{
		protected MessageDigest digest;

		public DigestInputStream(InputStream stream, MessageDigest digest) : base(stream) { this.digest = digest; }

		public MessageDigest getMessageDigest() => digest;

		public override int read()
		{
			int b = @in.read();
			if (b >= 0)
				digest.update((byte)b);
			return b;
		}

		public override int read(byte[] b, int off, int len)
		{
			int n = @in.read(b, off, len);
			if (n > 0)
				digest.update(b, off, n);
			return n;
		}
	}

	public class DigestOutputStream : FilterOutputStream
	{
		protected MessageDigest digest;

		public DigestOutputStream(OutputStream stream, MessageDigest digest) : base(stream) { this.digest = digest; }

		public MessageDigest getMessageDigest() => digest;

		public override void write(int b)
		{
			digest.update((byte)b);
			@out.write(b);
		}

		public override void write(byte[] b, int off, int len)
		{
			digest.update(b, off, len);
			@out.write(b, off, len);
		}
	}
}
