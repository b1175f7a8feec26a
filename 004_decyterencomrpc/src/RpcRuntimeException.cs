/*
 * Wraps a checked RpcException in an unchecked RuntimeException so it can pass through code that
 * cannot declare it. The wrapper takes its message from the wrapped exception, keeps it as the
 * cause, and reads the error code back from it. Passing null to the constructor fails at
 * rpcException.getMessage() before anything is stored.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc
{
    [Serializable]
    public class RpcRuntimeException : 
        java.lang.RuntimeException
    {
        private const long serialVersionUID = -1886989427159206949L;

        [LineNumberTable((ushort) 36)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual RpcException getCause()
        {
            return (RpcException) base.getCause();
        }

        [LineNumberTable(new byte[] {
            159, 167, 111
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RpcRuntimeException(RpcException rpcException) : 
            base(rpcException.getMessage(), rpcException)
        {
        }

        [LineNumberTable((ushort) 48)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getCode()
        {
            // The code is not copied into the wrapper; it is read from the wrapped RpcException on
            // every call, so both report the same value.
            return this.getCause().getCode();
        }

        [HideFromJava]
        protected RpcRuntimeException(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
        }
    }
}
