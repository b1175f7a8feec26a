namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// The time in milliseconds a client waits for the result of a call.
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcTimeoutAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcTimeout : global::java.lang.annotation.Annotation
	{
		long value();
	}
}
