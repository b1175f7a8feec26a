namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Several RpcValue entries on one field, for different versions.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcValues : global::java.lang.annotation.Annotation
	{
		RpcValue[] value();
	}
}
