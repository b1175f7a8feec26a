/*
 * Passes an RPC request through an ordered list of interceptors and then hands it to a final
 * processor. processRequest starts a fresh ChainLink whose cursor begins at zero. The link is
 * passed to each interceptor, and the interceptor continues the chain by calling processRequest on
 * it. Each such call advances the cursor to the next interceptor or, once the list is used up,
 * calls the final processor. An interceptor that never calls back stops the chain there.
 */
using System.Collections.Generic;
using System.Text;
using de.cyteren.com.rpc.common.interceptor;
using System.Collections;
using org.apache.commons.logging;
using System;
using de.cyteren.com.rpc.common;
using java.lang;
using de.cyteren.com.rpc;
using java.util;

namespace de.cyteren.com.rpc.common.interceptor
{
    public class RequestInterceptorChain : java.lang.Object
    {
        /// <summary>
        /// The logger is keyed by the RequestInterceptorChainLink type rather than this class, and
        /// ChainLink logs through it too.
        /// </summary>
        private static Log log = LogFactory.getLog(typeof(RequestInterceptorChainLink));
        private /* Request */ RpcRequest request;
        private List /* <RpcRequestInterceptor<Request>> */ interceptors;
        private /* RequestProcessor<Request> */ RequestProcessor finalProcessor;

        // Called before the first chain is built (IKVM's class initialization call).
        public static void cq()
        {
        }

        public RequestInterceptorChain(/* Request */ RpcRequest request, /* RequestProcessor<Request> */ RequestProcessor finalProcessor, List /* <RpcRequestInterceptor<Request>> */ interceptors)
        {
            // The list is copied, so later changes to the caller's list do not alter this chain.
            this.interceptors = new java.util.ArrayList(interceptors);
            this.request = request;
            this.finalProcessor = finalProcessor;
        }

        /// <summary>
        /// invoke the interceptors passing this to each interceptor (see class ChainLink)
        /// </summary>
        /// <throws>
        /// RpcException
        /// </throws>
        public virtual void processRequest()
        {
            if (log.isTraceEnabled())
            {
                log.trace(new java.lang.StringBuilder().append("processRequest: Processing interceptor chain for request ").append(request.getRpcMethodName()).append("...").toString());
            }
            // Each call builds a new link starting at index zero, so calling processRequest again
            // runs the whole chain again with its own cursor.
            new ChainLink(this).processRequest();
            if (log.isTraceEnabled())
            {
                log.trace(new java.lang.StringBuilder().append("processRequest: Finished processing of interceptor chain for request ").append(request.getRpcMethodName()).append("...").toString());
            }
        }

        internal sealed class ChainLink : java.lang.Object, RequestInterceptorChainLink
        {
            /// <summary>
            /// This cursor is shared by every interceptor that receives this link during one pass.
            /// </summary>
            private int nextInterceptorIndex;
            internal RequestInterceptorChain outer;

            /// <summary>
            /// invoke the next element in the chain or in case it is the last chain element invoke the real processor with the request
            /// </summary>
            /// <throws>
            /// RpcException
            /// </throws>
            public void processRequest()
            {
                // Example: with two interceptors, calls at index 0 and 1 invoke them, and the call
                // at index 2 reaches the final processor.
                if (nextInterceptorIndex < outer.interceptors.size())
                {
                    /* RpcRequestInterceptor<Request> */RpcRequestInterceptor interceptor = (RpcRequestInterceptor /* <> */)outer.interceptors.get(nextInterceptorIndex);
                    if (log.isTraceEnabled())
                    {
                        log.trace(new java.lang.StringBuilder().append("processRequest: Invoking request interceptor ").append(java.lang.Object.instancehelper_getClass((object)interceptor).getName()).append(" for request ").append(outer.request.getRpcMethodName()).append("...").toString());
                    }
                    // The cursor is advanced before the interceptor runs, so when the interceptor
                    // calls back into this link, control moves on to the next element instead of
                    // invoking the same interceptor again.
                    nextInterceptorIndex++;
                    // A second call back from the same interceptor continues from the current
                    // cursor, not from the point where that interceptor was entered.
                    interceptor.interceptRequest(outer.request, this);
                    if (log.isTraceEnabled())
                    {
                        // This runs only after the rest of the chain has returned, including the
                        // final processor if the interceptor delegated. An exception thrown
                        // further down skips this trace.
                        log.trace(new java.lang.StringBuilder().append("processRequest: Finished invokation of request interceptor ").append(java.lang.Object.instancehelper_getClass((object)interceptor).getName()).append(".").toString());
                    }
                }
                else
                {
                    // we finally have reached the processor
                    outer.finalProcessor.processRequest(outer.request);
                }
            }

            internal ChainLink(RequestInterceptorChain outer)
            {
                this.outer = outer;
                nextInterceptorIndex = 0;
            }
        }
    }
}
