/*
 * Represents an XML-RPC methodCall, made of a method name and its parameter objects. Outgoing
 * requests serialize each parameter once at creation, and toXml then wraps the stored strings.
 * Incoming requests keep only the objects, so calling toXml on one that has parameters throws
 * IllegalStateException.
 */
using System;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.xmlrpc.http {
  public class HttpXmlRpcRequest : java.lang.Object, XmlRpcObject {
    public static HttpXmlRpcRequest createOutgoingRequest(string method, object[] @params) {
      HttpXmlRpcRequest httpXmlRpcRequest = new HttpXmlRpcRequest(method, @params);
      try {
        // Any serialization failure surfaces as RpcException -12. The half-built request is
        // discarded.
        httpXmlRpcRequest.serializeParameters();
      }
      catch (Exception ex) {
        java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
        if (exception == null) {
          throw;
        }
        throw new de.cyteren.com.rpc.RpcException(-12, "Could not serialize parameter values of RPC call to XML-RPC.", exception);
      }
      return httpXmlRpcRequest;
    }
    
    public virtual string toXml() {
      java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
      stringBuilder.append("<?xml version=\"1.0\"?>");
      stringBuilder.append("<methodCall>");
      stringBuilder.append("<methodName>");
      stringBuilder.append(this._methodName);
      stringBuilder.append("</methodName>");
      // Null parameters omit <params> entirely, and an empty array gives "<params></params>". For
      // example, method "add" with two parameters yields
      // <methodName>add</methodName><params><param>…</param><param>…</param></params>.
      if (this._parameters != null) {
        if (this._serializedParameters == null) {
          throw new java.lang.IllegalStateException("This is not an outgoing XML-RPC request.");
        }
        stringBuilder.append("<params>");
        string[] serializedParameters = this._serializedParameters;
        int num = serializedParameters.Length;
        int i = 0;
        while (i < num) {
          string s = serializedParameters[i];
          stringBuilder.append("<param>");
          stringBuilder.append(s);
          stringBuilder.append("</param>");
          i++;
        }
        stringBuilder.append("</params>");
      }
      stringBuilder.append("</methodCall>");
      return stringBuilder.toString();
    }
    
    public static HttpXmlRpcRequest createIncomingRequest(string method, object[] @params) {
      return new HttpXmlRpcRequest(method, @params);
    }
    
    private HttpXmlRpcRequest(string method, object[] @params)
      : base() {
      // The method name is required, but a null parameter array is allowed and means no params
      // element.
      if (method == null) {
        throw new java.lang.IllegalArgumentException("method name must not be null");
      }
      this._methodName = method;
      this._parameters = @params;
    }
    
    private void serializeParameters() {
      if (this._parameters != null) {
        // Holds one serialized string per parameter, at the same index. It stays null when there
        // are no parameters.
        this._serializedParameters = new string[this._parameters.Length];
        for (int i = 0; i < this._parameters.Length; i++) {
          this._serializedParameters[i] = XmlRpcObjectSerializer.serialize(this._parameters[i]);
        }
      }
    }
    
    public virtual string getMethodName() {
      return this._methodName;
    }
    
    public virtual object[] getParameters() {
      return this._parameters;
    }
    
    private object[] _parameters;
    
    private string[] _serializedParameters;
    
    private string _methodName;
  }
}
