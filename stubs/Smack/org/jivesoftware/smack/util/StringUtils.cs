// Stand-in for Smack's org.jivesoftware.smack.util.StringUtils: the parts of an XMPP address
// "name@server/resource" (a missing part gives "").
namespace org.jivesoftware.smack.util
{
	/// <summary>
	/// A null address throws in these methods, where Smack's StringUtils returns null.
	/// </summary>
	public class StringUtils : java.lang.Object
	{
		public static string parseName(string address)
		{
			int at = address.IndexOf('@');
			int slash = address.IndexOf('/');
			return at < 0 || (slash >= 0 && slash < at) ? "" : address.Substring(0, at);
		}

		public static string parseServer(string address)
		{
			string bare = parseBareAddress(address);
			return bare.Substring(bare.IndexOf('@') + 1);
		}

		public static string parseResource(string address)
		{
			int slash = address.IndexOf('/');
			return slash < 0 ? "" : address.Substring(slash + 1);
		}

		public static string parseBareAddress(string address)
		{
			int slash = address.IndexOf('/');
			return slash < 0 ? address : address.Substring(0, slash);
		}
	}
}
