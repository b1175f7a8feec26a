/*
 * Builds one-line log texts for RPC traffic: request texts show the method name, a parenthesised
 * parameter list and the peer's transport token, and return-value texts show the value and the
 * peer. All value formatting funnels into appendRpcValue, which recurses through lists and maps so
 * nested structures print in full. For example, a parameter array of 1, "a" and null becomes (1,
 * "a", <null>).
 */
namespace de.cyteren.com.rpc.common
{
	using System;
	using System.Collections.Generic;

	using de.cyteren.com.rpc.client;
	using de.cyteren.com.rpc.server;

	using Iterator = java.util.Iterator;
	using List = java.util.List;
	using Map = java.util.Map;
	using Signature = IKVM.Attributes.SignatureAttribute;
	using StringBuilder = java.lang.StringBuilder;

	public class LoggingUtils : java.lang.Object
	{

		public static string outgoingRequestToString(OutgoingRequest request)
		{
			StringBuilder b = new StringBuilder();
			b.append("Sending ");
			b.append("RPC request: ");
			b.append(request.getRpcMethodName());
			appendRpcParameters(b, request.getParameters());
			b.append(" to ");
			// Outgoing texts name the target token, while incoming ones further down name the
			// source token.
			b.append(request.getTargetTransportToken());
			return b.toString();
		}

		public static string incomingReturnValueToString(OutgoingRequest request)
		{
			StringBuilder b = new StringBuilder();
			b.append("Incoming RPC return value: ");
			appendRpcValue(b, request.getReturnValue());
			b.append(" from ");
			b.append(request.getTargetTransportToken());
			return b.toString();
		}

		/// <summary>
		/// Strings are quoted, null prints as &lt;null&gt;, arrays of java.lang.Byte print as
		/// &lt;binary data&gt; rather than their contents, and any other value uses its own string
		/// form.
		/// </summary>
		private static void appendRpcValue(StringBuilder sb, object value)
		{
			if (value == null)
			{
				sb.append("<null>");
			}
			else if (value is List)
			{
				appendRpcList(sb, (List) value);
			}
			else if (value is Map)
			{
				appendRpcMap(sb, (Map) value);
			}
			else if (value is string)
			{
				sb.append("\"");
				sb.append(value);
				sb.append("\"");
			}
			else if (value is java.lang.Byte[])
			{
				sb.append("<binary data>");
			}
			else
			{
				sb.append(value);
			}
		}

		private static void appendRpcList(StringBuilder sb, List list)
		{
			sb.append("[");
			int count = 0;
			Iterator iterator = list.iterator();
			while (iterator.hasNext())
			{
				object item = iterator.next();
				appendRpcValue(sb, item);
				count++;
				// The separator goes after every item but the last, counted against size(); three
				// items give [a, b, c].
				if (count < list.size())
				{
					sb.append(", ");
				}
			}
			sb.append("]");
		}

		private static void appendRpcMap(StringBuilder sb, Map map)
		{
			sb.append("{");
			int count = 0;
			Iterator iterator = map.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry) iterator.next();
				// Keys are appended directly, without quoting or recursion, so only values get the
				// RPC formatting.
				sb.append(entry.getKey());
				sb.append("=");
				appendRpcValue(sb, entry.getValue());
				count++;
				if (count < map.size())
				{
					sb.append(", ");
				}
			}
			sb.append("}");
		}

		private static void appendRpcParameters(StringBuilder sb, object[] parameters)
		{
			sb.append("(");
			// A null parameter array still yields the empty parentheses ().
			if (parameters != null)
			{
				int count = 0;
				foreach (object parameter in parameters)
				{
					appendRpcValue(sb, parameter);
					count++;
					if (count < parameters.Length)
					{
						sb.append(", ");
					}
				}
			}
			sb.append(")");
		}

		/// <summary>
		/// Private constructor: the class only offers static helpers.
		/// </summary>
		private LoggingUtils()
		{
		}

		public static string rpcParametersToString(object[] parameters)
		{
			StringBuilder sb = new StringBuilder();
			appendRpcParameters(sb, parameters);
			return sb.toString();
		}

		public static string incomingRequestToString(IncomingRequest request)
		{
			StringBuilder b = new StringBuilder();
			b.append("Incoming RPC request: ");
			b.append(request.getRpcMethodName());
			appendRpcParameters(b, request.getParameters());
			b.append(" from ");
			b.append(request.getSourceTransportToken());
			return b.toString();
		}

		public static string outgoingReturnValueToString(IncomingRequest request)
		{
			StringBuilder b = new StringBuilder();
			b.append("Sending RPC return value: ");
			appendRpcValue(b, request.getReturnValue());
			b.append(" to ");
			b.append(request.getSourceTransportToken());
			return b.toString();
		}
	}
}
