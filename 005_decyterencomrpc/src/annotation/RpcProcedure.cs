namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Names an RPC procedure; without it the method's own name is used.
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcProcedureAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcProcedure : global::java.lang.annotation.Annotation
	{
		string value();
	}
}
