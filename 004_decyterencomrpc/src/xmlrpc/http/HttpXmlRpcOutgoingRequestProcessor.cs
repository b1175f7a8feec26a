/*
 * Sends an outgoing RPC call as an XML-RPC POST over HTTP or HTTPS, and turns the reply into the
 * call's return value or an RpcException. processRequest drives the sequence: it resolves the
 * target URL, adding the processor's callback URL when the target has none, then serializes the
 * call, opens a connection, posts the XML and parses the response body. One daemon Timer, shared
 * by every instance, aborts a POST that runs past the call's timeout, and the scheduled task is
 * cancelled once execute returns normally. The connection is closed after a successful parse and
 * in each failure branch that follows the open.
 */
using System;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.xmlrpc.http {
  public class HttpXmlRpcOutgoingRequestProcessor
    : de.cyteren.com.rpc.xmlrpc.XmlRpcOutgoingRequestProcessor {
    /// <summary>
    /// Connect timeout in milliseconds, applied only when a connection is opened. It is set to 3000
    /// by the constructor and is public, so it can be changed before processRequest runs.
    /// </summary>
    public int HTTP_CONNECTION_TIMEOUT;
    
    static HttpXmlRpcOutgoingRequestProcessor() {
      log = org.apache.commons.logging.LogFactory.getLog(typeof(de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcOutgoingRequestProcessor));
      // The true argument makes the timer thread a daemon, so pending timeouts do not keep the
      // process alive. One thread serves all processor instances.
      timeoutTimer = new java.util.Timer("XML-RPC HTTP Timeout", true);
      timeoutTimerTaskCounter = 2147483647;
    }
    
    private static org.apache.commons.logging.Log log;
    
    internal HttpXmlRpcOutgoingRequestProcessor(de.cyteren.com.rpc.xmlrpc.http.URL callbackServerToken)
      : base() {
      HTTP_CONNECTION_TIMEOUT = 3000;
      this.callbackServerToken = callbackServerToken;
    }
    
    private org.apache.commons.httpclient.HttpConnection createConnection(de.cyteren.com.rpc.xmlrpc.http.URL url) {
      org.apache.commons.httpclient.HttpConnection connection = new org.apache.commons.httpclient.HttpConnection(url.getHost(), url.getPort());
      connection.getParams().setConnectionTimeout(HTTP_CONNECTION_TIMEOUT);
      // For the hc URL type the connection is switched to an "https" protocol with an SSL socket
      // factory on the same port. Other types keep plain HTTP.
      if (url.getType().equals(de.cyteren.com.rpc.xmlrpc.http.URL.Protocol.hc)) {
        org.apache.commons.httpclient.protocol.Protocol protocol = new org.apache.commons.httpclient.protocol.Protocol("https", (org.apache.commons.httpclient.protocol.ProtocolSocketFactory) new org.apache.commons.httpclient.protocol.SSLProtocolSocketFactory(), url.getPort());
        connection.setProtocol(protocol);
      }
      return connection;
    }
    
    private TimeoutTimerTask createTimeoutOnHttpMethod(org.apache.commons.httpclient.HttpMethod httpMethod, long timeout) {
      TimeoutTimerTask timeoutTimerTask = new TimeoutTimerTask(httpMethod);
      // The task fires once, after timeout milliseconds, and aborts the method unless it has been
      // cancelled first.
      timeoutTimer.schedule(timeoutTimerTask, timeout);
      int num = timeoutTimerTaskCounter + 1;
      timeoutTimerTaskCounter = num;
      // Cancelled tasks stay in the timer queue until they come due. Calling purge() whenever the
      // shared counter is a multiple of 100 drops them in bulk.
      if (num % 100 == 0) {
        timeoutTimer.purge();
      }
      return timeoutTimerTask;
    }
    
    protected internal override void processRequest() {
      de.cyteren.com.rpc.xmlrpc.http.URL url = createConnectionUrl(request);
      // Serializing before the connection is opened means a parameter that cannot become XML fails
      // with RpcException -12 without any network traffic.
      HttpXmlRpcRequest httpXmlRpcRequest = HttpXmlRpcRequest.createOutgoingRequest(request.getRpcMethodName(), request.getParameters());
      org.apache.commons.httpclient.HttpState httpState = new org.apache.commons.httpclient.HttpState();
      org.apache.commons.httpclient.HttpConnection connection = this.createConnection(url);
      try {
        connection.open();
      }
      catch (java.io.IOException ex) {
        throw new de.cyteren.com.rpc.RpcException(-8, "Could not open http connection.", ex);
      }
      if (HttpXmlRpcOutgoingRequestProcessor.log.isTraceEnabled()) {
        HttpXmlRpcOutgoingRequestProcessor.log.trace("Sending XML-RPC call: " + httpXmlRpcRequest.toXml());
      }
      // The POST targets only the URL path. The URL's params become the query string, and the body
      // is the XML call as UTF-8 text/xml.
      org.apache.commons.httpclient.methods.PostMethod postMethod = new org.apache.commons.httpclient.methods.PostMethod(url.getPath());
      int num;
      try {
        postMethod.setQueryString(url.getParams());
        org.apache.commons.httpclient.methods.StringRequestEntity requestEntity = new org.apache.commons.httpclient.methods.StringRequestEntity(httpXmlRpcRequest.toXml(), "text/xml", "UTF-8");
        postMethod.setRequestEntity(requestEntity);
        // The timer is armed just before execute and cancelled just after it, so only the
        // request/response exchange is bounded by getTimeoutForCall.
        TimeoutTimerTask timeoutTimerTask = this.createTimeoutOnHttpMethod(postMethod, this.getTimeoutForCall());
        num = postMethod.execute(httpState, connection);
        timeoutTimerTask.cancel();
      }
      catch (Exception ex2) {
        connection.close();
        // MapException yields the Java form of the caught exception. When it returns null the
        // original is rethrown untouched; otherwise it is logged at debug level and wrapped as
        // RpcException -8.
        java.lang.Exception exception2 = ByteCodeHelper.MapException<java.lang.Exception>(ex2, ByteCodeHelper.MapFlags.None);
        if (exception2 == null) {
          throw;
        }
        HttpXmlRpcOutgoingRequestProcessor.log.debug("Could not send XML-RPC call over HTTP", exception2);
        throw new de.cyteren.com.rpc.RpcException(-8, "Could not send XML-RPC call over http", exception2);
      }
      // Any status other than 200 is an error and the body is not parsed. For example, a 500 reply
      // gives "HTTP Error: 500" with code -8.
      if (num != 200) {
        connection.close();
        throw new de.cyteren.com.rpc.RpcException(-8, "HTTP Error: " + num);
      }
      HttpXmlRpcObjectParser httpXmlRpcObjectParser = new HttpXmlRpcObjectParser();
      XmlRpcObject xmlRpcObject;
      try {
        xmlRpcObject = httpXmlRpcObjectParser.parseStreamAsClient(postMethod.getResponseBodyAsStream());
      }
      catch (java.io.IOException ex5) {
        connection.close();
        throw new de.cyteren.com.rpc.RpcException(-8, "Could not parse HTTP response", ex5);
      }
      if (xmlRpcObject != null && HttpXmlRpcOutgoingRequestProcessor.log.isTraceEnabled()) {
        HttpXmlRpcOutgoingRequestProcessor.log.trace("Received XML-RPC reslut: " + xmlRpcObject.toXml());
      }
      connection.close();
      // throwExceptionOnXmlRpcFault runs first, so a fault reply throws there and only a normal
      // result reaches setReturnValue. A null parse result means no reply (-9), and any other
      // XmlRpcObject type gives -8 naming its class.
      if (xmlRpcObject is XmlRpcResponse) {
        XmlRpcResponse response = (XmlRpcResponse) xmlRpcObject;
        XmlRpcOutgoingRequestProcessor.throwExceptionOnXmlRpcFault(response);
        request.setReturnValue(response.getResult());
        return;
      }
      if (xmlRpcObject == null) {
        throw new de.cyteren.com.rpc.RpcException(-9, "No response from XML-RPC server.");
      }
      throw new de.cyteren.com.rpc.RpcException(-8, "HTTP response type " + java.lang.Object.instancehelper_getClass(xmlRpcObject).getName() + " unexpected.");
    }
    
    private de.cyteren.com.rpc.xmlrpc.http.URL createConnectionUrl(de.cyteren.com.rpc.client.OutgoingRequest request) {
      // The target token must be a URL. The callback is set on a clone, so the request's own
      // target token is left unchanged.
      de.cyteren.com.rpc.xmlrpc.http.URL url = (de.cyteren.com.rpc.xmlrpc.http.URL) request.getTargetTransportToken();
      if (this.callbackServerToken != null && !url.hasCallbackUrl()) {
        url = url.clone();
        url.setCallbackUrl(this.callbackServerToken);
      }
      return url;
    }

    /// <summary>
    /// Holds the HttpMethod only until the task either aborts it or is cancelled, then drops the
    /// reference.
    /// </summary>
    internal sealed class TimeoutTimerTask : java.util.TimerTask {
      private org.apache.commons.httpclient.HttpMethod httpMethod;
    
      public override bool cancel() {
        // base.cancel returns true only if the task had not yet run, so only then is the method
        // cleared. A task that already fired returns false.
        if (base.cancel()) {
          this.httpMethod = null;
          return true;
        }
        return false;
      }
    
      public override void run() {
        try {
          HttpXmlRpcOutgoingRequestProcessor.log.debug("Aborting XML-RPC call over HTTP due to timeout.");
          // Java exceptions thrown by abort are logged rather than propagated, since an exception
          // escaping a TimerTask would stop the shared timer thread for every processor.
          this.httpMethod.abort();
        }
        catch (Exception ex) {
          java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
          if (exception == null) {
            throw;
          }
          HttpXmlRpcOutgoingRequestProcessor.log.error("Exception in TimeoutTimerTask", exception);
        }
        finally {
          this.httpMethod = null;
        }
      }
    
      internal TimeoutTimerTask(org.apache.commons.httpclient.HttpMethod httpMethod)
        : base() {
        this.httpMethod = httpMethod;
      }
    }

  
    private static java.util.Timer timeoutTimer;
    
    /// <summary>
    /// May be null, in which case target URLs are used as given.
    /// </summary>
    private de.cyteren.com.rpc.xmlrpc.http.URL callbackServerToken;
    
    private static int timeoutTimerTaskCounter;
  }
}
