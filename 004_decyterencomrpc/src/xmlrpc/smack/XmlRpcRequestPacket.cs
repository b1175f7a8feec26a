/*
 * Represents an XML-RPC method call carried in an XMPP IQ packet of type SET under the
 * jabber:iq:rpc namespace. An outgoing request serializes its parameters at creation, so failures
 * surface as an RpcException with code -12. An incoming request keeps the raw parameters.
 * getChildElementXML serializes them lazily if that has not happened yet, then wraps the method
 * name and each param in a methodCall element.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public class XmlRpcRequestPacket : global::org.jivesoftware.smack.packet.IQ
	{
		private XmlRpcRequestPacket(global::System.String methodName, global::System.Object[] parameters) : base()
		{
			// A null method name throws IllegalArgumentException. Null parameters are allowed and
			// mean that no params element is written.
			if (methodName == null)
			{
				global::System.String text = "method name must not be null";
				throw new global::java.lang.IllegalArgumentException(text);
			}

			_methodName = methodName;
			_parameters = parameters;
			setType(global::org.jivesoftware.smack.packet.IQ.Type.SET);
		}

		private void serializeParameters()
		{
			if (_parameters != null)
			{
				// One string per parameter, in order. Each call builds a new array, replacing the
				// previous one.
				_serializedParameters = new global::System.String[_parameters.Length];
				for (global::System.Int32 i = 0; i < _parameters.Length; i++)
				{
					_serializedParameters[i] = de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(_parameters[i]);
				}
			}
		}

		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket createOutgoingRequest(global::System.String method, global::System.Object[] @params)
		{
			global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket xmlRpcRequestPacket = new de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket(method, @params);
			try
			{
				xmlRpcRequestPacket.serializeParameters();
			}
			catch (global::System.Exception exception)
			{
				// Java exceptions from serialization are wrapped in RpcException code -12 with the
				// cause kept. Other throwables are rethrown unchanged.
				global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}

				int code = -12;
				global::System.String message = (global::System.String)"Could not serialize parameter values of RPC call to XML-RPC.";
				throw new global::de.cyteren.com.rpc.RpcException(code, message, (global::System.Exception)e);
			}

			return xmlRpcRequestPacket;
		}

		/// <summary>
		/// No serialization happens here. It is deferred to getChildElementXML, where a failure
		/// propagates without being wrapped.
		/// </summary>
		public static global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket createIncomingRequest(global::System.String method, global::System.Object[] @params)
		{
			return new de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket(method, @params);
		}

		public override global::System.String getChildElementXML()
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<query xmlns='jabber:iq:rpc'>");
			stringBuilder.append("<methodCall>");
			stringBuilder.append("<methodName>");
			stringBuilder.append(_methodName);
			stringBuilder.append("</methodName>");
			// Null parameters produce no params element. An empty array produces an empty params
			// element.
			if (_parameters != null)
			{
				if (_serializedParameters == null)
				{
					serializeParameters();
				}

				stringBuilder.append("<params>");
				global::System.String[] array = _serializedParameters;
				global::System.Int32 num = array.Length;
				for (global::System.Int32 i = 0; i < num; i++)
				{
					global::System.String text = array[i];
					stringBuilder.append("<param>");
					// Each serialized value is inserted as is inside its param element.
					stringBuilder.append(text);
					stringBuilder.append("</param>");
				}

				stringBuilder.append("</params>");
			}

			stringBuilder.append("</methodCall>");
			stringBuilder.append("</query>");
			return stringBuilder.toString();
		}

		public virtual global::System.String getMethodName()
		{
			return _methodName;
		}

		public virtual global::System.Object[] getParameters()
		{
			return _parameters;
		}

		private readonly global::System.String _methodName;

		private readonly global::System.Object[] _parameters;

		private global::System.String[] _serializedParameters;
	}
}
