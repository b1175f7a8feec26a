/*
 * Loads a class by name and returns a new instance of it as an implementation of a given
 * interface. Loading, type-check and instantiation failures are reported as
 * UciProxyConfigurationFailedException. The class has only static members and a private
 * constructor.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.utils
{
	public sealed class ConfigurationUtils : global::java.lang.Object
	{
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID callerID;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException"
		})]
		[global::IKVM.Attributes.Signature("<I:Ljava/lang/Object;>(Ljava/lang/String;Ljava/lang/Class<TI;>;)TI;")]
		public static object getInterfaceImplementationForClassName(string className, global::java.lang.Class interfaceClass)
		{
			// Validate throws IllegalArgumentException for a null interface or a null or empty
			// class name, before any loading.
			global::org.apache.commons.lang.Validate.notNull(interfaceClass, "interfaceClass=null");
			global::org.apache.commons.lang.Validate.notEmpty(className, "className=empty");
			global::java.lang.Class implementationClass;
			try
			{
				// Passing the caller id resolves the class as if the lookup came from this class.
				implementationClass = global::java.lang.Class.forName(className, getCallerID());
				// The type is checked before instantiation, so a class of the wrong type is never
				// constructed.
				if (!interfaceClass.isAssignableFrom(implementationClass))
				{
					throw new global::de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException("The class " + className + " does not an assignable form of " + interfaceClass.getCanonicalName() + ".");
				}
			}
			catch (global::java.lang.ClassNotFoundException e)
			{
				throw new global::de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException("The configured class " + className + " could not be loaded.", e);
			}
			try
			{
				// Needs an accessible no-argument constructor. Exceptions that map to
				// java.lang.Exception are wrapped; other throwables, such as Errors, are rethrown
				// unchanged.
				return implementationClass.newInstance(getCallerID());
			}
			catch (global::System.Exception e)
			{
				global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				throw new global::de.cyteren.integration.uci.v22.client.UciProxyConfigurationFailedException("Could not instantiate the class " + implementationClass + ".", exception);
			}
		}

		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ConfigurationUtils()
		{
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID getCallerID()
		{
			// Created on first use and reused afterwards.
			if (callerID == null)
			{
				callerID = new global::de.cyteren.integration.uci.v22.client.utils.ConfigurationUtils.CallerIDImpl();
			}
			return callerID;
		}

		private sealed class CallerIDImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIDImpl()
			{
			}

		}

	}

}
