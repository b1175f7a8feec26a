namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Marks a class whose RpcValue fields are sent as an XML-RPC struct.
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueObjectAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcValueObject : global::java.lang.annotation.Annotation
	{
	}
}
