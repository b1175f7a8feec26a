/*
 * Outgoing request processors derive from this base. The public entry point stores the request in
 * a field and then calls the subclass's parameterless processRequest, which reads the request and
 * its timeout from that field.
 */
using System;
using System.ComponentModel;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;

namespace de.cyteren.com.rpc.client
{
	public abstract class OutgoingRequestProcessorBase : java.lang.Object, RequestProcessor, OutgoingRequestProcessor
	{
		protected internal abstract void processRequest();

		public virtual void processRequest(OutgoingRequest request)
		{
			this.request = request;
			this.processRequest();
		}

		public OutgoingRequestProcessorBase()
		{
			this.request = null;
		}

		protected internal virtual long getTimeoutForCall()
		{
			RpcTimeout rpcTimeout = (RpcTimeout)ReflectionUtils.findRpcAnnotation(ikvm.@internal.ClassLiteral<RpcTimeout>.Value, this.request.getRpcInterface(), this.request.getRpcMethod());
			// Uses the RpcTimeout annotation found for the request's interface and method, or
			// 30000 when none is found.
			return (rpcTimeout == null) ? 30000L : rpcTimeout.value();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void processRequest(RpcRequest request)
		{
			this.processRequest((OutgoingRequest)request);
		}

		protected internal OutgoingRequest request;
	}
}
