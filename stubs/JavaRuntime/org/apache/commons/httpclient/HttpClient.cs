// Stand-in for commons-httpclient 3: the members the RPC library's HTTP transport calls. An
// HttpConnection opens a TCP socket (in an SslStream when its Protocol has a secure socket factory); a PostMethod
// writes one HTTP/1.0 POST on it and reads the status and the body back. Faults of the socket and
// of the stream surface as java.io.IOException, as in the library.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;

namespace org.apache.commons.httpclient
{
	/// <summary>Cookies and credentials of a conversation; the transport keeps none.</summary>
	public class HttpState : java.lang.Object
	{
	}

	public class HttpConnection : java.lang.Object
	{
		private readonly string host;
		private readonly int port;
		private readonly @params.HttpConnectionParams connectionParams = new @params.HttpConnectionParams();
		private protocol.Protocol protocol = new protocol.Protocol("http", new protocol.DefaultProtocolSocketFactory(), 80);
		private TcpClient socket;
		private Stream stream;

		public HttpConnection(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public virtual @params.HttpConnectionParams getParams() => connectionParams;
		public virtual void setProtocol(protocol.Protocol protocol) => this.protocol = protocol;
		public virtual string getHost() => host;
		public virtual int getPort() => port;

		/// <summary>Connects within the connection timeout (0: no limit).</summary>
		public virtual void open()
		{
			TcpClient client = null;
			try
			{
				// A non-blocking connect polled on this thread: Mono completes async connects on its
				// thread pool, and a busy pool would turn a loopback connect into a time-out.
				IPAddress address = Dns.GetHostAddresses(host)[0];
				client = new TcpClient(address.AddressFamily);
				client.Client.Blocking = false;
				try
				{
					client.Client.Connect(address, port);
				}
				catch (SocketException e) when (e.SocketErrorCode == SocketError.WouldBlock || e.SocketErrorCode == SocketError.InProgress)
				{
				}
				int timeout = connectionParams.getConnectionTimeout();
				if (!client.Client.Poll(timeout > 0 ? timeout * 1000 : -1, SelectMode.SelectWrite))
					throw new java.io.IOException("Connect to " + host + ":" + port + " timed out");
				var error = (SocketError)(int)client.Client.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error);
				if (error != SocketError.Success)
					throw new SocketException((int)error);
				client.Client.Blocking = true;
				Stream s = client.GetStream();
				if (protocol.isSecure())
				{
					var ssl = new SslStream(s);
					ssl.AuthenticateAsClient(host);
					s = ssl;
				}
				socket = client;
				stream = s;
			}
			catch (java.io.IOException)
			{
				client?.Close();
				throw;
			}
			catch (Exception e)
			{
				client?.Close();
				Exception cause = e is AggregateException a ? a.InnerException : e;
				throw new java.io.IOException("Could not connect to " + host + ":" + port + ": " + cause.Message, cause);
			}
		}

		public virtual void close()
		{
			stream?.Dispose();
			socket?.Close();
			stream = null;
		}

		internal Stream Stream => stream ?? throw new java.io.IOException("Connection is not open");
	}

	public interface HttpMethod
	{
		void abort();
	}
}

namespace org.apache.commons.httpclient.@params
{
	public class HttpConnectionParams : java.lang.Object
	{
		private int connectionTimeout;

		public virtual void setConnectionTimeout(int timeout) => connectionTimeout = timeout;
		public virtual int getConnectionTimeout() => connectionTimeout;
	}
}

namespace org.apache.commons.httpclient.protocol
{
	public interface ProtocolSocketFactory
	{
	}

	public interface SecureProtocolSocketFactory : ProtocolSocketFactory
	{
	}

	/// <summary>Plain sockets.</summary>
	public class DefaultProtocolSocketFactory : java.lang.Object, ProtocolSocketFactory
	{
	}

	/// <summary>Sockets under TLS, the server checked against the machine's trusted roots.</summary>
	public class SSLProtocolSocketFactory : java.lang.Object, SecureProtocolSocketFactory
	{
	}

	public class Protocol : java.lang.Object
	{
		private readonly string scheme;
		private readonly ProtocolSocketFactory factory;
		private readonly int defaultPort;

		public Protocol(string scheme, ProtocolSocketFactory factory, int defaultPort)
		{
			// The arguments are not checked. commons-httpclient's Protocol throws
			// IllegalArgumentException for a null scheme or factory or a port below 1.
			this.scheme = scheme;
			this.factory = factory;
			this.defaultPort = defaultPort;
		}

		public virtual bool isSecure() => factory is SecureProtocolSocketFactory;
	}
}

namespace org.apache.commons.httpclient.methods
{
	public interface RequestEntity
	{
		string getContentType();
		byte[] getContent();
	}

	public class StringRequestEntity : java.lang.Object, RequestEntity
	{
		private readonly byte[] content;
		private readonly string contentType;

		public StringRequestEntity(string content, string contentType, string charset)
		{
			// A null charset throws in Encoding.GetEncoding, where the library falls back to
			// ISO-8859-1. The charset parameter is appended every time, even to a null content
			// type or to one that already names a charset.
			this.content = Encoding.GetEncoding(charset).GetBytes(content);
			this.contentType = contentType + "; charset=" + charset;
		}

		public virtual string getContentType() => contentType;
		public virtual byte[] getContent() => content;
	}

	/// <summary>One POST: execute writes the request on the open connection and reads the whole
	/// response; abort closes the connection, so a pending execute fails with IOException.</summary>
	public class PostMethod : java.lang.Object, HttpMethod
	{
		private readonly string path;
		private string queryString;
		private RequestEntity entity;
		private byte[] responseBody;
		private volatile HttpConnection connection;
		private volatile bool aborted;

		public PostMethod(string path)
		{
			this.path = string.IsNullOrEmpty(path) ? "/" : path;
		}

		public virtual void setQueryString(string queryString) => this.queryString = queryString;
		public virtual void setRequestEntity(RequestEntity entity) => this.entity = entity;

		public virtual int execute(HttpState state, HttpConnection conn)
		{
			connection = conn;
			if (aborted)
				throw new java.io.IOException("Method has been aborted");
			try
			{
				byte[] body = entity == null ? new byte[0] : entity.getContent();
				var head = new StringBuilder();
				// The request line is always HTTP/1.0, and the response is read to the end of the
				// stream. commons-httpclient 3 sends HTTP/1.1 by default and also decodes chunked
				// bodies.
				head.Append("POST ").Append(path).Append(string.IsNullOrEmpty(queryString) ? "" : "?" + queryString).Append(" HTTP/1.0\r\n");
				// The port is always added to the Host header. The library leaves it out when it
				// equals the protocol's default port.
				head.Append("Host: ").Append(conn.getHost()).Append(':').Append(conn.getPort()).Append("\r\n");
				if (entity != null)
					head.Append("Content-Type: ").Append(entity.getContentType()).Append("\r\n");
				head.Append("Content-Length: ").Append(body.Length).Append("\r\n\r\n");
				Stream stream = conn.Stream;
				byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
				stream.Write(headBytes, 0, headBytes.Length);
				stream.Write(body, 0, body.Length);
				stream.Flush();
				var response = new MemoryStream();
				stream.CopyTo(response);
				return Parse(response.ToArray());
			}
			catch (java.io.IOException)
			{
				throw;
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException || e is InvalidOperationException)
			{
				throw new java.io.IOException(aborted ? "Method has been aborted" : e.Message, e);
			}
		}

		/// <summary>Splits the response read to the end of the stream into status and body.</summary>
		private int Parse(byte[] response)
		{
			int end = -1;
			for (int i = 0; i + 3 < response.Length && end < 0; i++)
				if (response[i] == '\r' && response[i + 1] == '\n' && response[i + 2] == '\r' && response[i + 3] == '\n')
					end = i;
			if (end < 0)
				throw new java.io.IOException(aborted ? "Method has been aborted" : "The server closed the connection without a complete response");
			string[] lines = Encoding.ASCII.GetString(response, 0, end).Split(new[] { "\r\n" }, StringSplitOptions.None);
			string[] status = lines[0].Split(' ');
			int code;
			if (status.Length < 2 || !status[0].StartsWith("HTTP/") || !int.TryParse(status[1], out code))
				throw new java.io.IOException("Bad status line: " + lines[0]);
			int length = response.Length - end - 4;
			foreach (string line in lines)
			{
				int declared;
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase) && int.TryParse(line.Substring(15).Trim(), out declared) && declared < length)
					length = declared;
			}
			responseBody = new byte[length];
			Array.Copy(response, end + 4, responseBody, 0, length);
			return code;
		}

		public virtual java.io.InputStream getResponseBodyAsStream() => responseBody == null ? null : new java.io.ByteArrayInputStream(responseBody);

		public virtual void abort()
		{
			aborted = true;
			connection?.close();
		}
	}
}
