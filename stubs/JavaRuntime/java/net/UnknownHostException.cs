// Stand-in for java.net.UnknownHostException: a host name that does not resolve (the XMPP
// connector tells it apart from other connection failures).
using System;

namespace java.net
{
	[Serializable]
	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string host) : base(host) { }
	}
}
