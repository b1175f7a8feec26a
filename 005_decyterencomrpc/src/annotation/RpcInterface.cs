namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Names an RPC interface; its methods are published as "name.procedure".
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcInterfaceAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcInterface : global::java.lang.annotation.Annotation
	{
		string value();
	}
}
