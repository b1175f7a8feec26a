using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// A dynamic RPC method for which the actual implementation is provided at
	/// run time by an <see cref="de.cyteren.com.rpc.server.DynamicRpcMethod.InvocationHandler"/>.
	/// <para>
	/// In contrast to an <see cref="de.cyteren.com.rpc.server.ObjectBoundRpcMethod"/>,
	/// a DynamicRpcMethod is not tied to a certain object or object/method combination
	/// at instantiation time, so the invocationHandler needs to distinguish between different
	/// method invocations by the method's name. This name must be provided
	/// upon construction.
	/// </para>
	/// <para>
	/// A dynamic RPC method also supports the authentication principle.
	/// </para>
	/// </summary>
	[Implements(new string[] { "de.cyteren.com.rpc.server.RpcMethod" })]
	public class DynamicRpcMethod : global::java.lang.Object, global::de.cyteren.com.rpc.server.RpcMethod
	{
		// The name must be non-empty and the handler non-null, or construction fails. The auth
		// type may be null and is returned unchanged by getRequiredAuthType.
		public DynamicRpcMethod(string name, global::de.cyteren.com.rpc.server.DynamicRpcMethod.InvocationHandler invocationHandler, global::java.lang.Class requiredAuthType)
		{
            global::org.apache.commons.lang.Validate.notEmpty(name, "name=empty");
            global::org.apache.commons.lang.Validate.notNull((object) invocationHandler, "invocationHandler=null");
            this.name = name;
            this.invocationHandler = invocationHandler;
            this.requiredAuthType = requiredAuthType;
		}

		public DynamicRpcMethod(string name, global::de.cyteren.com.rpc.server.DynamicRpcMethod.InvocationHandler invocationHandler)
		: this(name, invocationHandler, (global::java.lang.Class) null)
		{
		}

		// One handler may back several dynamic methods, so it tells the calls apart by the name of
		// the method passed in.
		public interface InvocationHandler
		{
			[Throws(new string[] { "java.lang.Exception" })]
			object invoke(global::de.cyteren.com.rpc.server.DynamicRpcMethod drm, object[] objarr);
		}

		// No reflected method backs a dynamic method, so the request built for it carries a null
		// method.
		public virtual global::java.lang.reflect.Method getMethod()
		{
			return null;
		}

		public virtual global::java.lang.Class getRequiredAuthType()
		{
			return this.requiredAuthType;
		}

		public virtual string getName()
		{
			return this.name;
		}

		[Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException" })]
		public virtual object invoke(object[] parameters)
		{
            // Any Java exception from the handler is wrapped in an InvocationTargetException,
            // which the request processor reports as a procedure failure (code 1) with the
            // original cause. Exceptions that do not map to a Java exception are rethrown
            // unchanged.
            try {
                return this.invocationHandler.invoke(this, parameters);
            }
            catch (global::System.Exception ex) {
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (exception == null)
                    throw;
                throw new global::java.lang.reflect.InvocationTargetException(exception, "Invocation of dynamic RPC method " + this.name + " threw exception.");
            }
		}

		public global::java.lang.Class getRpcInterface()
		{
			return null;
		}

		// A null file translator is passed on as-is when the value translation interceptor is
		// created.
		public virtual global::de.cyteren.com.rpc.common.valuetranslation.FileTranslator getFileTranslator()
		{
			return null;
		}

		private string name;

		private global::java.lang.Class requiredAuthType;

		private global::de.cyteren.com.rpc.server.DynamicRpcMethod.InvocationHandler invocationHandler;
	}
}
