// Stand-in for java.lang.reflect.Proxy on System.Runtime.Remoting's RealProxy: the transparent
// proxy can be cast to each of the given interfaces, and every call on it goes to the
// InvocationHandler with the interface's Method and the arguments as Java boxes (null when there
// are none); the handler's result is unboxed to the method's return type.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace java.lang.reflect
{
	public class Proxy : Object
	{
		protected InvocationHandler h;

		protected Proxy(InvocationHandler h) { this.h = h; }

		public static object newProxyInstance(ClassLoader loader, Class[] interfaces, InvocationHandler h)
		{
			if (h == null)
				throw new NullPointerException();
			foreach (Class c in interfaces)
				if (!c.isInterface())
					throw new IllegalArgumentException(c.getName() + " is not an interface");
			return new HandlerProxy(interfaces.Select(c => c.getType()).ToArray(), h).GetTransparentProxy();
		}

		public static InvocationHandler getInvocationHandler(object proxy)
		{
			if (proxy != null && RemotingServices.IsTransparentProxy(proxy) && RemotingServices.GetRealProxy(proxy) is HandlerProxy p)
				return p.handler;
			throw new IllegalArgumentException("not a proxy instance");
		}


		private sealed class HandlerProxy : RealProxy, IRemotingTypeInfo
		{
			private readonly System.Type[] interfaces;
			internal readonly InvocationHandler handler;

			internal HandlerProxy(System.Type[] interfaces, InvocationHandler handler) : base(interfaces[0])
			{
				this.interfaces = interfaces;
				this.handler = handler;
			}

			public string TypeName
			{
				get => interfaces[0].FullName;
				set { }
			}

			public bool CanCastTo(System.Type fromType, object o) => fromType == typeof(object) || interfaces.Any(fromType.IsAssignableFrom);

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				var method = (MethodInfo)call.MethodBase;
				try
				{
					object[] args = call.ArgCount == 0 ? null : call.Args.Select(Boxing.ToJava).ToArray();
					object result = handler.invoke(GetTransparentProxy(), Method.Of(method), args);
					object value = method.ReturnType == typeof(void) ? null : Boxing.ToNet(result, method.ReturnType);
					return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
				}
				catch (System.Exception e)
				{
					return new ReturnMessage(e, call);
				}
			}
		}
	}
}
