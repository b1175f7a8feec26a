using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30
{
	/// <summary>
	/// Marks a requests or events interface with the UCI service name under which the server
	/// offers it. UciServices reads it.
	/// </summary>
	[AnnotationAttribute("de.cyteren.integration.uci.java.v30.UciServiceAttribute")]
	[Implements(new string[] { "java.lang.annotation.Annotation" })]
	[Modifiers(Modifiers.Public | Modifiers.Abstract | Modifiers.Interface | Modifiers.Annotation)]
	public interface UciService : Annotation
	{
		string value();
	}

	/// <summary>
	/// .NET attribute form of UciService, placed on the service interfaces.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	[Modifiers(Modifiers.Final)]
	[Implements(new string[] { "de.cyteren.integration.uci.java.v30.UciService" })]
	public sealed class UciServiceAttribute : AnnotationAttributeBase, UciService
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UciServiceAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		private UciServiceAttribute() : base(ClassLiteral<UciService>.Value)
		{
		}

		[HideFromJava]
		public UciServiceAttribute(string value) : this()
		{
			base.setValue("value", value);
		}

		string UciService.value()
		{
			return (string) base.getValue("value");
		}
	}
}
