/*
 * Provides an unchecked wrapper around RpcException, so an RPC failure can pass through code that
 * cannot declare the checked exception. The wrapper copies the wrapped exception's message and
 * keeps that exception as its cause. It holds no code of its own; getCode() reads the code back
 * from the cause.
 */
using System;
using IKVM.Attributes;

namespace de.cyteren.com.rpc
{
	[global::System.Serializable]
	public class RpcRuntimeException : global::java.lang.RuntimeException
	{
		/// <summary>
		/// rpcException must not be null, because its message is read while the base constructor is
		/// being called.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			167,
			109
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RpcRuntimeException(RpcException rpcException) : base(rpcException.getMessage(), rpcException)
		{
		}
		/// <summary>
		/// Delegates to the wrapped exception, so wrapping one built with code -8 returns -8.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(48)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getCode()
		{
			return this.getCause().getCode();
		}
		/// <summary>
		/// Narrows the inherited cause to RpcException. The cast holds because the public
		/// constructor always sets an RpcException as the cause.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(36)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual new RpcException getCause()
		{
			return (RpcException)(object)base.getCause();
		}
		/// <summary>
		/// Bridge with the base signature returning a throwable, so callers working through the
		/// base type reach the narrowed getCause() above.
		/// </summary>
		[global::IKVM.Attributes.NameSig("getCause", "()Ljava.lang.Throwable;")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(11)]
		[global::IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::System.Exception getThrowableCause()
		{
			return this.getCause();
		}
		[global::IKVM.Attributes.HideFromJava]
		protected RpcRuntimeException(global::System.Runtime.Serialization.SerializationInfo b, global::System.Runtime.Serialization.StreamingContext c) : base(b, c)
		{
		}
		private new const long serialVersionUID = -1886989427159206949L;
	}
}
