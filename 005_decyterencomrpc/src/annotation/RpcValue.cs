namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// Marks a field of an RpcValueObject that is sent, under its own name or the given one, in the versions from minVersion to maxVersion (both included).
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcValue : global::java.lang.annotation.Annotation
	{
		// Empty: the field's name is used.
		[global::IKVM.Attributes.AnnotationDefault("")]
		string value();

		[global::IKVM.Attributes.AnnotationDefault(0)]
		int minVersion();

		[global::IKVM.Attributes.AnnotationDefault(int.MaxValue)]
		int maxVersion();

		[global::IKVM.Attributes.AnnotationDefault(new object[] { (byte)101, "Lde/cyteren/com/rpc/annotation/RpcValueType;", "Automatic" })]
		RpcValueType rpcType();
	}
}
