// Stand-in for javax.servlet: the plain types the RPC library's XmlRpcServlet uses. The container
// (the library's HttpXmlRpcServer) implements the request, response and config; HttpServlet hands
// a POST to doPost and answers other methods with 405.
using System;

namespace javax.servlet
{
	public interface ServletConfig
	{
		string getInitParameter(string name);
	}

	public abstract class ServletInputStream : java.io.InputStream
	{
	}

	/// <summary>print writes the string's UTF-8 bytes.</summary>
	public abstract class ServletOutputStream : java.io.OutputStream
	{
		public virtual void print(string s)
		{
			write(System.Text.Encoding.UTF8.GetBytes(s ?? "null"));
		}
	}
}

namespace javax.servlet.http
{
	public interface HttpServletRequest
	{
		string getMethod();
		string getRequestURI();
		string getQueryString();
		string getContentType();
		int getContentLength();
		string getRemoteHost();
		string getRemoteAddr();
		bool isSecure();
		string getParameter(string name);
		/// <summary>Each parameter name to a string[] of its values.</summary>
		java.util.Map getParameterMap();
		javax.servlet.ServletInputStream getInputStream();
	}

	public interface HttpServletResponse
	{
		void setStatus(int status);
		void setContentType(string type);
		void setContentLength(int length);
		javax.servlet.ServletOutputStream getOutputStream();
	}

	[Serializable]
	public abstract class HttpServlet : java.lang.Object
	{
		[NonSerialized]
		private javax.servlet.ServletConfig config;

		public virtual void init(javax.servlet.ServletConfig config)
		{
			this.config = config;
		}

		public virtual void service(HttpServletRequest req, HttpServletResponse resp)
		{
			if (req.getMethod() == "POST")
			{
				doPost(req, resp);
				return;
			}
			resp.setStatus(405);
			resp.getOutputStream().close();
		}

		protected virtual void doPost(HttpServletRequest req, HttpServletResponse resp)
		{
			resp.setStatus(405);
			resp.getOutputStream().close();
		}
	}
}
