using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.io;

namespace de.cyteren.integration.uci.java.v30.types
{
	/// <summary>
	/// A phone number of a call group, the element type that GroupSetting's phone number list
	/// names; its fields are the properties of a phone number (v22's PhoneNumberProperties).
	/// </summary>
	[Implements(new string[] { "java.io.Serializable" })]
	[System.Serializable]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class PhoneNumber : global::java.lang.Object, Serializable.__Interface
	{
		private const long serialVersionUID = 1L;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string number;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string groupId;
	}
}
