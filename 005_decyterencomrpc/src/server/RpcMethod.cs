/*
 * Describes one callable server method: its reflected method, name, interface, required auth type
 * and file translator, plus invocation with an argument array.
 */
using System;

namespace de.cyteren.com.rpc.server {
    public interface RpcMethod {
        java.lang.reflect.Method getMethod();

        java.lang.Class getRequiredAuthType();

        System.String getName();

        object invoke(object[] objarr);

        java.lang.Class getRpcInterface();

        de.cyteren.com.rpc.common.valuetranslation.FileTranslator getFileTranslator();
    }
}
