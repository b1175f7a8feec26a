/*
 * Checked exception signalling that proxy or transport configuration could not be set up. In this
 * document, UcpTransportFactory throws it for a missing properties file, an unreadable properties
 * stream or an unset configurator property.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;


#pragma warning disable 1591

namespace de.cyteren.integration.uci.v22.client
{

	[Serializable]
	[Modifiers(Modifiers.Public)]
	public class UciProxyConfigurationFailedException : global::java.lang.Exception
	{
		private new const long serialVersionUID = (long)1L;
		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 159, 171, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciProxyConfigurationFailedException(string message) : base(message)
		{
		}

		/// <summary>
		/// Keeps the underlying failure as the cause, as when Properties.load throws an IOException
		/// while reading configuration.
		/// </summary>
		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[] { 159, 185, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UciProxyConfigurationFailedException(string message, global::System.Exception cause) : base(message, cause)
		{
		}

		[Obsolete]
		[HideFromJava]
#pragma warning disable 672
		protected UciProxyConfigurationFailedException(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1) : base(p0, p1)
		{
		}

	}

}
