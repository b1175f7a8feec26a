/*
 * Serves XML-RPC calls over HTTP POST. Each request body is parsed, the named method is run
 * against the registry, and either the result or a fault is written back as UTF-8 text/xml with
 * status 200. Authentication is on when a converter is set through enableAuthentication, or when a
 * factory is set through createWithAuthenticationEnabled or by class name from the
 * authConverterFactory init parameter. A directly set converter takes precedence over the factory.
 * init prepares the factory and the optional auth reporter, which is told about successful calls
 * and about faults with code 4 or 5.
 */
namespace de.cyteren.com.rpc.xmlrpc.http
{
	[global::System.Serializable]
	public class XmlRpcServlet : global::javax.servlet.http.HttpServlet
	{
		public XmlRpcServlet() : base()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet>.Value);
			authReporter = (global::de.cyteren.security.auth.CyterenAuthReporter)null;
		}

		/// <summary>
		/// The class named here needs a public no-argument constructor. Any Java exception is logged
		/// and rethrown, so init fails instead of the servlet serving calls without authentication.
		/// </summary>
		private void createAuthTokenConverterFactory(global::System.String name)
		{
			try
			{
				// Class.forName loads the class by its fully qualified name, and newInstance calls
				// its no-argument constructor. A class that does not implement the factory type
				// fails the cast.
				global::java.lang.Class lang_Class = global::java.lang.Class.forName(name);
				authTokenConverterFactory = ((global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory)lang_Class.newInstance());
			}
			catch (global::System.Exception exception)
			{
				// Only exceptions that map to java.lang.Exception are logged here; any other
				// throwable is rethrown without logging.
				if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}

				log.error((global::System.Object)new global::java.lang.StringBuilder().append("Could not create auth token converter factory: ").append(name).toString());
				throw;
			}
		}

		private void initAuthReporter(global::javax.servlet.ServletConfig config)
		{
			try
			{
				// Boolean.valueOf returns true only for "true" in any letter case. A missing
				// parameter gives null, which yields false and leaves authReporter null.
				global::System.String useAuthenticationReporter = config.getInitParameter("useAuthenticationReporter");
				if (global::java.lang.Boolean.valueOf(useAuthenticationReporter).booleanValue())
				{
					// getLocalHost can throw if the local host name cannot be resolved, and that
					// lands in the catch below.
					authReporter = new global::de.cyteren.security.auth.CyterenAuthReporter("UCI", 4444, global::java.net.InetAddress.getLocalHost());
				}
			}
			catch (global::System.Exception exception)
			{
				global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}

				// The failure is logged and swallowed so init still completes; with authReporter
				// null, reportAuthentication does nothing.
				log.warn((global::System.Object)"Initialization of CyterenAuthReporter failed. You are not protected against attacks via xmlrpc!", (global::System.Exception)e);
				authReporter = (global::de.cyteren.security.auth.CyterenAuthReporter)null;
			}
		}

		/// <summary>
		/// Called once per POST. A converter set by enableAuthentication is returned as is.
		/// Otherwise the factory is asked for a converter on every call, and it is accepted only if
		/// its transport type is URL or a supertype of URL, the type determineUrlFromCaller
		/// produces. Returns null when neither a converter nor a factory is set.
		/// </summary>
		private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter getAuthTokenConverter()
		{
			if (authTokenConverter != null)
			{
				return authTokenConverter;
			}

			if (authTokenConverterFactory != null)
			{
				global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter rpcAuthTokenConverter = authTokenConverterFactory.getConverter();
				if (rpcAuthTokenConverter == null)
				{
					// Code 3 is used both for a null converter and for a type mismatch. Both are
					// thrown inside doPost's try and are sent back as fault responses.
					int code = 3;
					global::System.String message = (global::System.String)"No auth token converter could be obtained from factory";
					throw new global::de.cyteren.com.rpc.RpcException(code, message);
				}

				if (rpcAuthTokenConverter.getTransportType().isAssignableFrom(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.xmlrpc.http.URL>.Value))
				{
					return rpcAuthTokenConverter;
				}

				int code2 = 3;
				global::System.String message2 = new global::java.lang.StringBuilder().append("The auth token converter for type ").append(rpcAuthTokenConverter.getTransportType().getName()).append(" cannot be used to convert transport tokens of type ").append(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.xmlrpc.http.URL>.Value.getName()).toString();
				throw new global::de.cyteren.com.rpc.RpcException(code2, message2);
			}

			return (global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter)null;
		}

		private static global::de.cyteren.com.rpc.xmlrpc.http.URL determineUrlFromCaller(global::javax.servlet.http.HttpServletRequest httpRequest)
		{
			global::de.cyteren.com.rpc.xmlrpc.http.URL uRL = global::de.cyteren.com.rpc.xmlrpc.http.URL.createCallbackUrlFromRequestParameters(httpRequest.getParameterMap());
			if (global::org.apache.commons.lang.StringUtils.isEmpty(uRL.getHost()))
			{
				uRL.setType((!httpRequest.isSecure()) ? global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.http : global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.https);
				uRL.setHost(httpRequest.getRemoteHost());
				uRL.setPath("/");
			}

			return uRL;
		}

		private void reportAuthentication(global::javax.servlet.http.HttpServletRequest request, global::System.Boolean successful)
		{
			int successful1 = (!successful) ? 0 : 1;
			if (authReporter != null)
			{
				// Does nothing when no reporter was set up. getParameter returns null when the
				// user parameter is absent, and that null is passed on.
				authReporter.sendAuthReport(request.getRemoteAddr(), request.getParameter("de.fensavex.cyteren.user"), successful1 != 0);
			}
		}

		/// <summary>
		/// The full stack trace is logged, at warn level, only when debug logging is enabled.
		/// Otherwise a single info line is logged with the context, a colon and the exception
		/// message.
		/// </summary>
		private void logException(global::System.String context, global::java.lang.Exception e)
		{
			if (log.isDebugEnabled())
			{
				log.warn((global::System.Object)context, (global::System.Exception)e);
			}
			else
			{
				log.info((global::System.Object)new global::java.lang.StringBuilder().append(context).append(": ").append(global::java.lang.Throwable.instancehelper_getMessage((global::System.Exception)e)).toString());
			}
		}

		/// <summary>
		/// Sets the factory before init. init replaces it only when the authConverterFactory
		/// parameter is not blank.
		/// </summary>
		public static global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet createWithAuthenticationEnabled(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory authTokenConverterFactory)
		{
			global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet xmlRpcServlet = new de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet();
			xmlRpcServlet.authTokenConverterFactory = authTokenConverterFactory;
			return xmlRpcServlet;
		}

		/// <summary>
		/// Order matters: the factory is created from the parameter first, then the reporter, then
		/// the base init. A factory class that cannot be created aborts init.
		/// </summary>
		public override void init(global::javax.servlet.ServletConfig config)
		{
			global::System.String name = config.getInitParameter("authConverterFactory");
			if (global::org.apache.commons.lang.StringUtils.isNotBlank(name))
			{
				createAuthTokenConverterFactory(name);
			}

			initAuthReporter(config);
			base.init(config);
		}

		protected override void doPost(global::javax.servlet.http.HttpServletRequest req, global::javax.servlet.http.HttpServletResponse resp)
		{
			if (log.isTraceEnabled())
			{
				log.trace((global::System.Object)new global::java.lang.StringBuilder().append("URI: ").append(req.getRequestURI()).toString());
				log.trace((global::System.Object)new global::java.lang.StringBuilder().append("Query: ").append(req.getQueryString()).toString());
				log.trace((global::System.Object)new global::java.lang.StringBuilder().append("Type: ").append(req.getContentType()).toString());
				log.trace((global::System.Object)new global::java.lang.StringBuilder().append("Host: ").append(req.getRemoteHost()).toString());
				log.trace((global::System.Object)new global::java.lang.StringBuilder().append("Length: ").append(req.getContentLength()).toString());
			}

			global::de.cyteren.com.rpc.xmlrpc.XmlRpcRequestExecutor xmlRpcRequestExecutor = new de.cyteren.com.rpc.xmlrpc.XmlRpcRequestExecutor();
			global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse httpXmlRpcResponse;
			// Any Java exception from converter lookup, parsing or execution is caught below and
			// turned into a fault response, so faults are also sent with status 200.
			try
			{
				xmlRpcRequestExecutor.setAuthTokenConverter(getAuthTokenConverter());
				xmlRpcRequestExecutor.setServerObjectRegistry(registry);
				global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectParser httpXmlRpcObjectParser = new de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectParser();
				global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest httpXmlRpcRequest = (global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest)(object)httpXmlRpcObjectParser.parseStreamAsServer(req.getInputStream());
				// The caller URL from determineUrlFromCaller is passed along with the parsed
				// method name and parameters.
				global::System.Object result = xmlRpcRequestExecutor.execute(httpXmlRpcRequest.getMethodName(), httpXmlRpcRequest.getParameters(), determineUrlFromCaller(req));
				httpXmlRpcResponse = de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createOutgoingResponse(result);
				// Success is reported only after the result response has been built.
				reportAuthentication(req, true);
			}
			catch (global::System.Exception exception)
			{
				global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}

				log.warn((global::System.Object)"The RPC procedure call could not be completed.", (global::System.Exception)e);
				global::de.cyteren.com.rpc.RpcException rpcException = xmlRpcRequestExecutor.convertExceptionToRpcException(e);
				// Only codes 4 and 5 count as failed authentication and reach the reporter; other
				// faults are not reported.
				if (rpcException.getCode() == 4 || rpcException.getCode() == 5)
				{
					reportAuthentication(req, false);
				}

				// The fault carries the code and message of the converted exception, not those of
				// the original one.
				httpXmlRpcResponse = de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createOutgoingFaultResponse(rpcException.getCode(), global::java.lang.Throwable.instancehelper_getMessage((global::System.Exception)rpcException));
			}

			try
			{
				if (log.isTraceEnabled())
				{
					log.trace((global::System.Object)new global::java.lang.StringBuilder().append("Sending xml-rpc result: ").append(httpXmlRpcResponse.toXml()).toString());
				}

				resp.setStatus(200);
				resp.setContentType("text/xml");
				// Content-Length is taken from the UTF-8 byte count, not the character count, so
				// multibyte characters are counted correctly. toXml runs a second time when trace
				// logging is on.
				global::System.Byte[] body = global::java.lang.String.instancehelper_getBytes(httpXmlRpcResponse.toXml(), "UTF-8");
				resp.setContentLength(body.Length);
				resp.getOutputStream().write(body);
				resp.getOutputStream().flush();
				resp.getOutputStream().close();
			}
			catch (global::java.io.IOException ioException)
			{
				logException("Sending response failed", ioException);
				throw;
			}
			catch (global::System.Exception exception)
			{
				global::java.lang.RuntimeException runtimeException = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.RuntimeException>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (runtimeException == null)
				{
					throw;
				}

				logException("Sending response failed", runtimeException);
				throw;
			}
		}

		public virtual void enableAuthentication(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}

		public virtual global::System.Boolean isAuthenticationEnabled()
		{
			// True if either a converter or a factory is present. With only a factory set, a
			// request can still fail at getAuthTokenConverter with code 3.
			return (byte)((this.authTokenConverter == null && this.authTokenConverterFactory == null) ? 0 : 1) != 0;
		}

		public virtual void disableAuthentication()
		{
			// Both fields are cleared, so isAuthenticationEnabled returns false and
			// getAuthTokenConverter returns null.
			authTokenConverter = (global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter)null;
			authTokenConverterFactory = (global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory)null;
		}

		public virtual global::de.cyteren.com.rpc.server.RpcObjectRegistry getRegistry()
		{
			return registry;
		}

		public virtual void setRegistry(global::de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			this.registry = registry;
		}

		private const global::System.Int64 serialVersionUID = 797591838488962107L;

		private global::org.apache.commons.logging.Log log;

		private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;

		private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory authTokenConverterFactory;

		/// <summary>
		/// Handed to each request's executor in doPost; setRegistry does no null check.
		/// </summary>
		private global::de.cyteren.com.rpc.server.RpcObjectRegistry registry;

		private global::de.cyteren.security.auth.CyterenAuthReporter authReporter;
	}
}
