namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// A call that returns at once on the client while the request runs in the background.
	/// </summary>
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcAsynchronousAttribute")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	public interface RpcAsynchronous : global::java.lang.annotation.Annotation
	{
		// Marks a call as asynchronous unless set to false.
		[global::IKVM.Attributes.AnnotationDefault(true)]
		bool value();
	}
}
