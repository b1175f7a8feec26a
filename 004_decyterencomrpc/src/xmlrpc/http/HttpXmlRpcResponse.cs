/*
 * Represents an XML-RPC methodResponse holding either a single result object or a fault built from
 * a code and a message. The private constructors reject a null result, turn a fault into a
 * faultCode/faultString map, and serialize the result straight away. toXml then wraps the stored
 * string in <params><param> or in <fault>. The factories separate outgoing from incoming use, but
 * both go through the same constructors, so incoming responses are serialized too.
 */
using System;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.xmlrpc.http {
  public class HttpXmlRpcResponse : java.lang.Object, XmlRpcObject, de.cyteren.com.rpc.xmlrpc.XmlRpcResponse {
    public static HttpXmlRpcResponse createOutgoingResponse(object response) {
      HttpXmlRpcResponse httpXmlRpcResponse = new HttpXmlRpcResponse(response);
      try {
        // The constructor has already serialized the result. This second call runs inside the try,
        // which turns its failure into RpcException 12.
        httpXmlRpcResponse.serializeResult();
      }
      catch (Exception ex) {
        java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
        if (exception == null) {
          throw;
        }
        throw new de.cyteren.com.rpc.RpcException(12, "Could not serialize return value of RPC call to XML-RPC.", exception);
      }
      return httpXmlRpcResponse;
    }
    
    public static HttpXmlRpcResponse createOutgoingFaultResponse(int faultCode, string faultString) {
      HttpXmlRpcResponse httpXmlRpcResponse = new HttpXmlRpcResponse(faultCode, faultString);
      httpXmlRpcResponse.serializeResult();
      return httpXmlRpcResponse;
    }
    
    public virtual string toXml() {
      java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
      stringBuilder.append("<?xml version=\"1.0\"?>");
      stringBuilder.append("<methodResponse>");
      // A fault takes precedence: its map is written inside <fault>, with no params element.
      if (this._fault) {
        if (this._serializedResult == null) {
          throw new java.lang.IllegalStateException("This is not an outgoing XML-RPC response.");
        }
        stringBuilder.append("<fault>");
        stringBuilder.append(this._serializedResult);
        stringBuilder.append("</fault>");
      }
      else if (this._result != null) {
        if (this._serializedResult == null) {
          throw new java.lang.IllegalStateException("This is not an outgoing XML-RPC response.");
        }
        stringBuilder.append("<params>");
        stringBuilder.append("<param>");
        stringBuilder.append(this._serializedResult);
        stringBuilder.append("</param>");
        stringBuilder.append("</params>");
      }
      stringBuilder.append("</methodResponse>");
      return stringBuilder.toString();
    }
    
    public static HttpXmlRpcResponse createIncomingResponse(object response) {
      return new HttpXmlRpcResponse(response);
    }
    
    public static HttpXmlRpcResponse createIncomingFaultResponse(int faultCode, string faultString) {
      return new HttpXmlRpcResponse(faultCode, faultString);
    }
    
    private HttpXmlRpcResponse(object pResult)
      : base() {
      this._serializedResult = null;
      if (pResult == null) {
        throw new java.lang.IllegalArgumentException("XmlRpc does not allow the response to be null!");
      }
      this._result = pResult;
      this._fault = false;
      this.serializeResult();
    }
    
    private void serializeResult() {
      // Only a non-null result is serialized. Otherwise _serializedResult stays null, and toXml's
      // checks throw IllegalStateException.
      if (this._result != null) {
        this._serializedResult = XmlRpcObjectSerializer.serialize(this._result);
      }
    }
    
    private HttpXmlRpcResponse(int faultCode, string faultString)
      : base() {
      this._serializedResult = null;
      // A null message is replaced by "", so neither the map nor getFaultMessage ever holds null.
      if (faultString == null) {
        faultString = "";
      }
      this._fault = true;
      // LinkedHashMap keeps insertion order, so faultCode is serialized before faultString. For
      // example, (4, null) gives {faultCode=4, faultString=""}.
      java.util.LinkedHashMap linkedHashMap = new java.util.LinkedHashMap(2);
      linkedHashMap.put("faultCode", global::java.lang.Integer.valueOf(faultCode));
      linkedHashMap.put("faultString", faultString);
      this._result = linkedHashMap;
      // Code and message are also kept separately for getFaultCode and getFaultMessage. For
      // non-fault responses they stay 0 and null.
      this._faultCode = faultCode;
      this._faultMessage = faultString;
      this.serializeResult();
    }
    
    public virtual object getResult() {
      return this._result;
    }
    
    public virtual bool isFault() {
      return this._fault;
    }
    
    public virtual string getFaultMessage() {
      return this._faultMessage;
    }
    
    public virtual int getFaultCode() {
      return this._faultCode;
    }
    
    private object _result;
    
    private string _serializedResult;
    
    private bool _fault;
    
    private string _faultMessage;
    private int _faultCode;
  }
}
