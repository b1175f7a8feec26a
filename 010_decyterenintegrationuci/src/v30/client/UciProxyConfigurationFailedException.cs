/*
 * Checked exception meaning a UCI proxy could not be configured, declared by the UciProxyFactory
 * constructors and create methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v30.client
{
	[Serializable]
	public class UciProxyConfigurationFailedException : global::java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Both constructors pass the message, and the cause if given, straight to the base
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 171, 105 })]
		public UciProxyConfigurationFailedException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 185, 106 })]
		public UciProxyConfigurationFailedException(string message, Exception cause)
			: base(message, cause)
		{
		}

		/// <summary>
		/// Serialization constructor; the base class restores the state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected UciProxyConfigurationFailedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
