namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Turns on value translation (Java values to XML-RPC values and back) for an interface or method.
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcValueTranslation : global::java.lang.annotation.Annotation
	{
		// The annotation alone turns translation on.
		[global::IKVM.Attributes.AnnotationDefault(true)]
		bool value();

		// The version that selects which RpcValue fields are sent (see RpcValue min/maxVersion).
		[global::IKVM.Attributes.AnnotationDefault(0)]
		int version();

		[global::IKVM.Attributes.AnnotationDefault(false)]
		bool automaticFileTransfer();
	}
}
