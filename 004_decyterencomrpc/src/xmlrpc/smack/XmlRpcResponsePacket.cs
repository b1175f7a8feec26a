using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.xmlrpc;
using org.jivesoftware.smack.packet;


namespace de.cyteren.com.rpc.xmlrpc.smack
{


	/// <summary>
	/// A wrapper for XML-RPC responses as Smack XMPP packets to be sent or received.
	/// </summary>
	/// <seealso cref="XmlRpcRequestPacket" />
	/// <seealso cref="XmppXmlRpcClient" />
	[Implements(new string[]{"de.cyteren.com.rpc.xmlrpc.XmlRpcResponse"})]
	public class XmlRpcResponsePacket : IQ, XmlRpcResponse
	{

		// Non-null after either constructor: a regular response rejects null, and a fault response
		// stores its fault map here.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object _result; // XML-RPC response value (Java Object); non-null unless this is a fault response
		private string _serializedResult; // Response value to be sent/received as part of the packet, represented as a (serialized) String.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private bool _fault; // Fault flag, initialized in constructors
		// Set only by the fault constructor; for a regular response the message stays null and the
		// code stays 0.
		private string _faultMessage; // provided by a call to 'createIncomingFaultResponse'
		private int _faultCode; // provided by a call to 'createIncomingFaultResponse'

		/// <summary>
		/// Builds an individual response (i.e. non-fault).
		/// 
		/// The response value may be 'objectSerializable' or 'auto-deserialized'.
		/// </summary>
		/// <param name="result"> Response value, must not be null. </param>
		/// <exception cref="IllegalArgumentException"> </exception>
		private XmlRpcResponsePacket(object result)
		{
			// Fault responses use the other constructor, so null is rejected here rather than sent
			// as an empty value.
			if (result == null)
			{
                throw new java.lang.IllegalArgumentException("XmlRpc does not allow the response to be null!");
			}
			this._fault = false;
			this._result = result;
			// The IQ type is RESULT for both regular and fault responses; a fault is signalled
			// only by the <fault> element in the payload.
			setType(IQ.Type.RESULT);
		}

		private void serializeResult()
		{
			if (_result != null)
			{
				_serializedResult = XmlRpcObjectSerializer.serialize(_result);
			}
		}

		/// <summary>
		/// Builds a single-fault response.
		/// </summary>
		/// <param name="faultCode"> fault code </param>
		/// <param name="faultString"> fault description </param>
		private XmlRpcResponsePacket(int faultCode, string faultString)
		{
			// An empty string replaces null, so neither the "faultString" entry nor
			// getFaultMessage() is ever null.
			if (faultString == null)
			{
				faultString = "";
			}
			this._fault = true;
			// The fault is a struct with two members, serialized like any other value inside
			// <fault>. For example, code 4 and "bad call" give the map {faultCode=4,
			// faultString="bad call"}.
			java.util.HashMap faultMap = new java.util.HashMap();
			faultMap.put("faultCode", java.lang.Integer.valueOf(faultCode));
			faultMap.put("faultString", faultString);
			this._result = faultMap;
			this._faultCode = faultCode;
			this._faultMessage = faultString;
			setType(IQ.Type.RESULT);
		}

		/// <summary>
		/// Builds the response returned after an RPC method executes.
		/// </summary>
		/// <param name="response"> Return value of the RPC method. </param>
		/// <returns> an instance of XmlRpcResponsePacket </returns>
		/// <exception cref="RpcException"> if the provided parameter cannot be serialized </exception>
		[ThrowsAttribute(new string[]{"de.cyteren.com.rpc.RpcException"})]
		public static XmlRpcResponsePacket createOutgoingResponse(object response)
		{
			// The null check runs outside the try block, so a null response throws
			// IllegalArgumentException unwrapped. Only serialization failures become RpcException
			// 12.
			XmlRpcResponsePacket responsePacket = new XmlRpcResponsePacket(response);
			try
			{
				responsePacket.serializeResult();
			}
			catch (java.lang.Exception e)
			{
				throw new RpcException(12, "Could not serialize return value of RPC call to XML-RPC.", e);
			}
			return responsePacket;
		}

		/// <summary>
		/// Builds a response for a result found in an incoming XMPP packet.
		/// </summary>
		/// <param name="response"> The return value found in the XMPP packet. </param>
		/// <returns> the newly created instance </returns>
		public static XmlRpcResponsePacket createIncomingResponse(object response)
		{
			// Incoming responses are not serialized here; getChildElementXML() serializes them on
			// first use.
			return new XmlRpcResponsePacket(response);
		}

		/// <summary>
		/// Builds a single-fault response to be sent to an XMPP client.
		/// </summary>
		/// <param name="faultCode"> Some fault code (integer). </param>
		/// <param name="faultString"> Some human-readable description of the incident. </param>
		/// <returns> the newly created instance </returns>
		public static XmlRpcResponsePacket createOutgoingFaultResponse(int faultCode, string faultString)
		{
			XmlRpcResponsePacket responsePacket = new XmlRpcResponsePacket(faultCode, faultString);
			// Serialization errors are not wrapped here, unlike in createOutgoingResponse().
			responsePacket.serializeResult();
			return responsePacket;
		}

		/// <summary>
		/// Builds a single-fault response based on some incoming XMPP packet.
		/// </summary>
		/// <param name="faultCode"> Some fault code (integer). </param>
		/// <param name="faultString"> Some human-readable description of the incident. </param>
		/// <returns> the newly created instance </returns>
		public static XmlRpcResponsePacket createIncomingFaultResponse(int faultCode, string faultString)
		{
			return new XmlRpcResponsePacket(faultCode, faultString);
		}

		public override string getChildElementXML()
		{
			java.lang.StringBuilder buf = new java.lang.StringBuilder();

			if (_fault)
			{
				// 'fault' response
				if (_serializedResult == null)
				{
					// The first call serializes and caches the result; later calls reuse
					// _serializedResult.
					serializeResult();
				}
				// else: has been serialized before
				buf.append("<query xmlns='jabber:iq:rpc'>");
				buf.append("<methodResponse>");
				buf.append("<fault>");
				buf.append(_serializedResult);
				buf.append("</fault>");
				buf.append("</methodResponse>");
				buf.append("</query>");
				return buf.toString();
			}

			// 'regular' (non-fault) response
			// according to XML-RPC specs, 'params' MAY be empty
			buf.append("<query xmlns='jabber:iq:rpc'>");
			buf.append("<methodResponse>");
			if (_result != null)
			{
				if (_serializedResult == null)
				{
					serializeResult();
				}
				// else: has been serialized before
				buf.append("<params>");
				buf.append("<param>");
				buf.append(_serializedResult);
				buf.append("</param>");
				buf.append("</params>");
			}
			buf.append("</methodResponse>");
			buf.append("</query>");
			return buf.toString();
		}

		public virtual object getResult()
		{
			return _result;
		}

		public virtual bool isFault()
		{
			return _fault;
		}

		// If this is a fault, return fault code and message, null/0 otherwise

		public virtual string getFaultMessage()
		{
			return _faultMessage;
		}

		public virtual int getFaultCode()
		{
			return _faultCode;
		}
	}

}
