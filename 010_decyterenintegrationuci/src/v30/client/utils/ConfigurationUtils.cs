/*
 * Loads a class by name, checks that it implements a given interface and creates an instance with
 * its no-argument constructor. Loading, type and instantiation failures are reported as
 * UciProxyConfigurationFailedException. The reflection calls receive an IKVM CallerID that is
 * created lazily and kept in a static field.
 */
namespace de.cyteren.integration.uci.v30.client.utils {
    public sealed class ConfigurationUtils : global::java.lang.Object {

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"})]
        [global::IKVM.Attributes.SignatureAttribute("<I:Ljava/lang/Object;>(Ljava/lang/String;Ljava/lang/Class<TI;>;)TI;")]
        public static object getInterfaceImplementationForClassName(string className, global::java.lang.Class interfaceClass) {
            // Null or empty arguments fail here with IllegalArgumentException, before any class is
            // loaded.
            global::org.apache.commons.lang.Validate.notNull(interfaceClass, "interfaceClass=null");
            global::org.apache.commons.lang.Validate.notEmpty(className, "className=empty");
            global::java.lang.Class implementationClass;
            try {
                // Loads the class relative to this class's caller identity.
                global::java.lang.Class loadedClass = global::java.lang.Class.forName(className, callerId());
                // For example, a class that exists but does not implement interfaceClass is
                // rejected here, with the interface's canonical name in the message.
                if (!interfaceClass.isAssignableFrom(loadedClass)) {
                    string message = new global::java.lang.StringBuilder().append("The class ").append(className).append(" does not an assignable form of ").append(interfaceClass.getCanonicalName()).append(".").toString();
                    throw new global::de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException(message);
                }
                implementationClass = loadedClass;
            } catch (global::java.lang.ClassNotFoundException e) {
                string message = new global::java.lang.StringBuilder().append("The configured class ").append(className).append(" could not be loaded.").toString();
                throw new global::de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException(message, e);
            }
            object instance;
            try {
                // Needs an accessible no-argument constructor. Failures, including exceptions
                // thrown by that constructor, end up in the catch below.
                instance = implementationClass.newInstance(callerId());
            } catch (global::System.Exception ex) {
                // Converts the runtime exception into its Java form; throwables that are not
                // java.lang.Exception are rethrown as they are, and the rest are wrapped with the
                // class name.
                global::java.lang.Exception cause = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (cause == null) {
                    throw;
                }
                string message = new global::java.lang.StringBuilder().append("Could not instantiate the class ").append(implementationClass).append(".").toString();
                throw new global::de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException(message, cause);
            }
            return instance;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ConfigurationUtils() {
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID callerId() {
            if (callerIdCache == null) {
                callerIdCache = new ConfigurationUtils.CallerIdImpl();
            }
            return callerIdCache;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID callerIdCache;

        private sealed class CallerIdImpl : global::ikvm.@internal.CallerID {
            internal CallerIdImpl() {}
        }
    }
}
