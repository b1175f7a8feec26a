/*
 * Wraps a caller-supplied InvocationHandler as an RpcMethod, so a method can be served under a
 * fixed name with no reflected Java method behind it. The constructor checks the name and the
 * handler. invoke passes the parameter array and this instance to the handler, and turns any
 * Exception the handler throws into an InvocationTargetException. The reflection getters return
 * null, and the required auth type is null when the two-argument constructor is used.
 */
namespace de.cyteren.com.rpc.server
{
	using System.Runtime.CompilerServices;
	using global::de.cyteren.com.rpc.common.authentication;
	using global::de.cyteren.com.rpc.common.valuetranslation;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::java.lang;
	using global::java.lang.reflect;
	using global::org.apache.commons.lang;


	[Implements(new string[] { "de.cyteren.com.rpc.server.RpcMethod" })]
	public class DynamicRpcMethod : Object, RpcMethod
	{
		[InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Abstract | Modifiers.Interface)]
		[SourceFile("DynamicRpcMethod.java")]
		public interface InvocationHandler
		{
			[Throws(new string[] { "java.lang.Exception" })]
			object invoke(DynamicRpcMethod drm, object[] objarr);
		}


		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string name;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private Class requiredAuthType;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private InvocationHandler invocationHandler;

		[Signature("(Ljava/lang/String;Lde/cyteren/com/rpc/server/DynamicRpcMethod$InvocationHandler;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[LineNumberTable(new byte[] { 7, 104, 107, 107, 103, 103, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DynamicRpcMethod(string name, InvocationHandler invocationHandler, Class requiredAuthType)
		{
			// Validate.notEmpty rejects both null and an empty name with an
			// IllegalArgumentException; requiredAuthType is not checked and may be null.
			Validate.notEmpty(name, "name=empty");
			Validate.notNull(invocationHandler, "invocationHandler=null");
			this.name = name;
			this.invocationHandler = invocationHandler;
			this.requiredAuthType = requiredAuthType;
		}

		[LineNumberTable(new byte[] { 2, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DynamicRpcMethod(string name, InvocationHandler invocationHandler) : this(name, invocationHandler, null)
		{
		}

		// Returns null because the behaviour comes entirely from the handler, not from a reflected
		// Method.
		public virtual Method getMethod()
		{
			return null;
		}

		[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		public virtual Class getRequiredAuthType()
		{
			return requiredAuthType;
		}

		public virtual string getName()
		{
			return name;
		}

		[LineNumberTable(new byte[] { 49, 159, 9, 129 })]
		[Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object invoke(object[] parameters)
		{
			try
			{
				return invocationHandler.invoke(this, parameters);
			}
			catch (System.Exception x)
			{
				// Maps the caught .NET exception to its Java form; when the result is not a
				// java.lang.Exception, the original is rethrown untouched.
				Exception ex = ByteCodeHelper.MapException<Exception>(x, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				string msg = new StringBuilder().append("Invocation of dynamic RPC method ").append(name).append(" threw exception.").toString();
				// The handler's exception becomes the cause; for the name ping the message reads
				// "Invocation of dynamic RPC method ping threw exception."
				throw new InvocationTargetException(ex, msg);
			}
		}

		[Signature("()Ljava/lang/Class<*>;")]
		public Class getRpcInterface()
		{
			return null;
		}

		public virtual FileTranslator getFileTranslator()
		{
			return null;
		}
	}
}
