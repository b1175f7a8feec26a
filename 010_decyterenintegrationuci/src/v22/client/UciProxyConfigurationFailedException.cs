/*
 * Reports that a UCI proxy could not be configured. It carries a message and, optionally, the
 * underlying cause up to its java.lang.Exception base.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace de.cyteren.integration.uci.v22.client
{
	
	[Implements(new string[] {})]
	[Modifiers(Modifiers.Public)]
	[Super(typeof(global::java.lang.Exception))]
	[SourceFile("UciProxyConfigurationFailedException.java")]
	[Serializable()]
	public class UciProxyConfigurationFailedException : global::java.lang.Exception
	{
		
		private const long serialVersionUID = 1L;
		
		[LineNumberTable(new byte[]
		{
			159, 171, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciProxyConfigurationFailedException(string message) : base(message)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 185, 106
		})]
		public UciProxyConfigurationFailedException(string message, global::System.Exception cause) : base(message, cause)
		{
		}
		
		// Used when .NET serialization rebuilds an instance and simply passes the data to the base
		// class; its attribute hides it from Java callers.
		[HideFromJava]
		protected UciProxyConfigurationFailedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
