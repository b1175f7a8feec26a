using System;
using java.lang;

namespace de.cyteren.com.rpc.common.authentication
{
    /// <summary>
    /// helper class for accessing RpcAuthToken on RPC server side
    /// </summary>
    public class RpcAuth : java.lang.Object
    {

        // java.lang.ThreadLocal is used which is available in JDK 1.2 and newer
        private static ThreadLocal /* <RpcAuthToken> */ authTokenPerThread = new MyThreadLocal();

        /// <summary>
        /// because removeCurrentAuthToken is never called when AUTH_PASSWORD or RpcAuthProvider.AUTH_BASIC is used
        /// it is necessary to implement own ThreadLocal class because of the ThreadLocalMap reference is implemented
        /// as a weak reference
        /// </summary>
        private sealed class MyThreadLocal : ikvm.@internal.IntrinsicThreadLocal
        {
            /// <summary>
            /// ThreadStatic gives each thread its own slot, held strongly until that thread
            /// overwrites or removes it.
            /// </summary>
            [ThreadStatic]
            private static object field;
            public sealed override object get() {
                return field;
            }
            public sealed override void set(object value) {
                field = value;
            }
            public sealed override void remove() {
                field = null;
            }
        }

        /// <summary>
        /// returns current authentication info
        /// </summary>
        /// <returns>
        /// auth token;
        /// </returns>
        /// <throws>
        /// IllegalStateException if no authentication information is available
        /// </throws>
        /* <AuthToken extends RpcAuthToken> */
        public static RpcAuthToken getCurrentAuthToken() 
        {
            // Throws IllegalStateException when nothing, or null, was set on this thread.
            RpcAuthToken /* AuthToken */ authToken = (RpcAuthToken /* AuthToken */)authTokenPerThread.get();
            if (authToken == null) 
            {
                // The slot is cleared before the throw.
                authTokenPerThread.remove();
                throw new java.lang.IllegalStateException("Authentication information is not available for current execution.");
            }
            return authToken;
        }

        /// <summary>
        /// sets current authentication info
        /// </summary>
        /// <param name="authToken">
        /// RpcAuthToken
        /// </param>
        public static void setCurrentAuthToken(RpcAuthToken authToken)
        {
            // Visible only to the calling thread; a later setCurrentAuthToken on the same thread
            // replaces it.
            authTokenPerThread.set(authToken);
        }

        /// <summary>
        /// removes current authentication info
        /// </summary>
        public static void removeCurrentAuthToken() 
        {
            // After this, getCurrentAuthToken on this thread throws until a new token is set.
            authTokenPerThread.remove();
        }
    }
}
