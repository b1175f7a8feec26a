namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// The auth token type a caller must present, on an interface, a class or a method.
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcAuthRequiredAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcAuthRequired : global::java.lang.annotation.Annotation
	{
		global::java.lang.Class value();
	}
}
