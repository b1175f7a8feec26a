/*
 * Turns an exception and its outgoing request into the exception the proxy throws.
 */
using System;

namespace de.cyteren.com.rpc.client {
    public interface RpcExceptionConverter {
            System.Exception convertExceptionToBeThrownOnProxy(System.Exception t, OutgoingRequest or);
    }
}
