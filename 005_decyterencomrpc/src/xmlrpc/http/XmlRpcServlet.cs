/*
 * Serves XML-RPC calls over HTTP POST. Each request body is parsed into a method name and
 * parameters and run by a fresh XmlRpcRequestExecutor against the shared registry. The result, or
 * a fault, is written back as UTF-8 XML with status 200. Authentication comes either from a
 * converter set directly or from a factory, which can be named by the authConverterFactory init
 * parameter and loaded by reflection in init. The converter, factory and registry fields are
 * shared by all requests. If the registry is never set, the executor receives null.
 */
using java.lang;
using java.util;
using javax.servlet;
using javax.servlet.http;
using org.apache.commons.lang;

namespace de.cyteren.com.rpc.xmlrpc.http
{
    [global::System.Serializable]
    public class XmlRpcServlet : global::javax.servlet.http.HttpServlet
    {
        private const long serialVersionUID = 797591838488962107L;
        private global::org.apache.commons.logging.Log log;
        /// <summary>
        /// Set by enableAuthentication; when non-null it takes precedence over the factory in
        /// getAuthTokenConverter.
        /// </summary>
        private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;
        /// <summary>
        /// Set by init or createWithAuthenticationEnabled; it is asked for a converter on every
        /// POST while no direct converter exists, and its answer is not cached.
        /// </summary>
        private global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory authTokenConverterFactory;
        private global::de.cyteren.com.rpc.server.RpcObjectRegistry registry;
        public XmlRpcServlet()
        {
            this.log = global::org.apache.commons.logging.LogFactory.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet).TypeHandle));
        }
        private void createAuthTokenConverterFactory(string authTokenConverterName)
        {
            try
            {
                // The name must be a fully qualified class with a public no-argument constructor;
                // a class that is not a factory fails at the cast below.
                global::java.lang.Class converterFactoryClass = global::java.lang.Class.forName(authTokenConverterName);
                this.authTokenConverterFactory = (global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory)converterFactoryClass.newInstance();
            }
            catch (global::System.Exception ex)
            {
                // Exceptions that do not map to a java.lang.Exception are rethrown as they are;
                // Java ones, such as a missing class, are logged with the configured name and then
                // rethrown as well, so init fails.
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)
                {
                    throw;
                }
                this.log.error("Could not create auth token converter factory: " + authTokenConverterName);
                throw;
            }
        }
        private de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter getAuthTokenConverter()
        {
            // A converter set directly wins; the factory is consulted only when none is set.
            if (this.authTokenConverter != null)
            {
                return this.authTokenConverter;
            }
            if (this.authTokenConverterFactory != null)
            {
                global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter converter = this.authTokenConverterFactory.getConverter();
                if (converter == null)
                {
                    throw new global::de.cyteren.com.rpc.RpcException(3, "No auth token converter could be obtained from factory");
                }
                // The converter's transport type must be URL or a supertype of it, because doPost
                // passes a caller URL: a converter declared for Object passes, one declared for a
                // URL subclass is rejected.
                if (converter.getTransportType().isAssignableFrom(ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.xmlrpc.http.URL).TypeHandle)))
                {
                    return converter;
                }
                throw new global::de.cyteren.com.rpc.RpcException(3, "The auth token converter for type " + converter.getTransportType().getName() + " cannot be used to convert transport tokens of type " + ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.xmlrpc.http.URL).TypeHandle).getName());
            }
            else
            {
                // With neither a converter nor a factory, null is handed to the executor.
                global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter result = null;
                return result;
            }
        }
        private static de.cyteren.com.rpc.xmlrpc.http.URL determineUrlFromCaller(javax.servlet.http.HttpServletRequest req)
        {
            // The URL is built from the request parameters first; if they give no host, it falls
            // back to the caller: https on a secure connection, else http, the remote host, and
            // path "/".
            de.cyteren.com.rpc.xmlrpc.http.URL uRL = de.cyteren.com.rpc.xmlrpc.http.URL.createCallbackUrlFromRequestParameters(req.getParameterMap());
            if (org.apache.commons.lang.StringUtils.isEmpty(uRL.getHost()))
            {
                uRL.setType((!((global::javax.servlet.ServletRequest)req).isSecure()) ? global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.http : global::de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.https);
                uRL.setHost(((global::javax.servlet.ServletRequest)req).getRemoteHost());
                uRL.setPath("/");
            }
            return uRL;
        }
        private void logException(string message, global::java.lang.Exception e)
        {
            // At debug level the whole stack trace is logged as a warning; otherwise only one info
            // line, such as "Sending response failed: Broken pipe".
            if (this.log.isDebugEnabled())
            {
                this.log.warn(message, e);
                return;
            }
            this.log.info(message + ": " + e.getMessage());
        }
        /// <summary>
        /// init still runs afterwards and replaces this factory if the authConverterFactory
        /// parameter is non-blank.
        /// </summary>
        public static global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet createWithAuthenticationEnabled(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverterFactory authTokenConverterFactory)
        {
            global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet xmlRpcServlet = new global::de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet();
            xmlRpcServlet.authTokenConverterFactory = authTokenConverterFactory;
            return xmlRpcServlet;
        }
        public override void init(global::javax.servlet.ServletConfig config)
        {
            string initParameter = config.getInitParameter("authConverterFactory");
            // A blank or missing parameter leaves any factory set by
            // createWithAuthenticationEnabled in place.
            if (org.apache.commons.lang.StringUtils.isNotBlank(initParameter))
            {
                this.createAuthTokenConverterFactory(initParameter);
            }
            // Runs after the factory is loaded, so a failed load throws before the base class
            // stores the config.
            base.init(config);
        }
        protected internal override void doPost(global::javax.servlet.http.HttpServletRequest req, global::javax.servlet.http.HttpServletResponse resp)
        {
            if (this.log.isTraceEnabled())
            {
                this.log.trace("URI: " + req.getRequestURI());
                this.log.trace("Query: " + req.getQueryString());
                this.log.trace("Type: " + ((global::javax.servlet.ServletRequest)req).getContentType());
                this.log.trace("Host: " + ((global::javax.servlet.ServletRequest)req).getRemoteHost());
                this.log.trace("Length: " + ((global::javax.servlet.ServletRequest)req).getContentLength());
            }
            // A new executor per request keeps the converter and registry settings from leaking
            // between calls.
            de.cyteren.com.rpc.xmlrpc.http.XmlRpcRequestExecutor xmlRpcRequestExecutor = new de.cyteren.com.rpc.xmlrpc.http.XmlRpcRequestExecutor();
            de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse xmlRpcResponse;
            try
            {
                // The lookup is inside the try, so a null or mismatched converter from the factory
                // is answered as a fault rather than an HTTP error.
                xmlRpcRequestExecutor.setAuthTokenConverter(this.getAuthTokenConverter());
                xmlRpcRequestExecutor.setServerObjectRegistry(this.registry);
                global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectParser httpXmlRpcObjectParser = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcObjectParser();
                // If parsing yields anything other than an HttpXmlRpcRequest, the cast throws, and
                // the catch below turns that into a fault as well.
                global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest httpXmlRpcRequest = (global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcRequest)httpXmlRpcObjectParser.parseStreamAsServer(((global::javax.servlet.ServletRequest)req).getInputStream());
                object obj = xmlRpcRequestExecutor.execute(httpXmlRpcRequest.getMethodName(), httpXmlRpcRequest.getParameters(), de.cyteren.com.rpc.xmlrpc.http.XmlRpcServlet.determineUrlFromCaller(req));
                xmlRpcResponse = global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createOutgoingResponse(obj);
            }
            catch (global::System.Exception ex3)
            {
                // Non-Java exceptions escape to the container; every Java exception becomes a
                // fault carrying the code and message of the RpcException the executor makes from
                // it.
                global::java.lang.Exception ex = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex3, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                this.log.warn("The RPC procedure call could not be completed.", ex);
                global::de.cyteren.com.rpc.RpcException ex5 = xmlRpcRequestExecutor.convertExceptionToRpcException(ex);
                xmlRpcResponse = global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcResponse.createOutgoingFaultResponse(ex5.getCode(), ex5.getMessage());
            }
            try
            {
                if (this.log.isTraceEnabled())
                {
                    this.log.trace("Sending xml-rpc result: " + xmlRpcResponse.toXml());
                }
                // Faults also go out with 200, since XML-RPC reports them in the XML body.
                resp.setStatus(200);
                ((global::javax.servlet.ServletResponse)resp).setContentType("text/xml");
                // The length is the UTF-8 byte count, not the string length, so multi-byte
                // characters are counted correctly; the XML is serialised again here even when
                // trace logging already did so.
                byte[] body = global::java.lang.String.instancehelper_getBytes(xmlRpcResponse.toXml(), "UTF-8");
                ((global::javax.servlet.ServletResponse)resp).setContentLength(body.Length);
                ((global::javax.servlet.ServletResponse)resp).getOutputStream().write(body);
                ((global::java.io.OutputStream)((global::javax.servlet.ServletResponse)resp).getOutputStream()).flush();
                ((global::java.io.OutputStream)((global::javax.servlet.ServletResponse)resp).getOutputStream()).close();
            }
            catch (global::java.io.IOException ex6)
            {
                // I/O failures are logged and rethrown to the container, and part of the body may
                // already be sent.
                this.logException("Sending response failed", ex6);
                throw;
            }
            catch (global::System.Exception ex3)
            {
                // Runtime exceptions are logged the same way; anything else is rethrown without
                // logging.
                global::java.lang.RuntimeException ex7 = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.RuntimeException>(ex3, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex7 == null)
                {
                    throw;
                }
                this.logException("Sending response failed", ex7);
                throw;
            }
        }
        public virtual void enableAuthentication(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter)
        {
            // Passing null makes getAuthTokenConverter fall back to the factory, if one is set.
            this.authTokenConverter = authTokenConverter;
        }
        public virtual bool isAuthenticationEnabled()
        {
            // True whenever either source is set, even if the factory would later give null or an
            // unsuitable converter.
            return this.authTokenConverter != null || this.authTokenConverterFactory != null;
        }
        public virtual void disableAuthentication()
        {
            // Both are cleared, so getAuthTokenConverter returns null until one is set again.
            this.authTokenConverter = null;
            this.authTokenConverterFactory = null;
        }
        public virtual global::de.cyteren.com.rpc.server.RpcObjectRegistry getRegistry()
        {
            return this.registry;
        }
        public virtual void setRegistry(global::de.cyteren.com.rpc.server.RpcObjectRegistry registry)
        {
            this.registry = registry;
        }
    }
}
