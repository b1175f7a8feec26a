/*
 * Handles an exception raised for an object, together with its reflected method and arguments.
 */
using System;

namespace de.cyteren.com.rpc.common.events {
    public interface EventsProviderExceptionHandler {
        void handleException(object obj, java.lang.reflect.Method m, object[] objarr, java.lang.Exception e);
    }
}
