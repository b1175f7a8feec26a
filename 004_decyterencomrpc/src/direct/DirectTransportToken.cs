using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang;
using de.cyteren.com.rpc.common;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.direct
{
	[Implements(new string[] { "de.cyteren.com.rpc.common.RpcTransportToken" })]
	public class DirectTransportToken : java.lang.Object, RpcTransportToken
	{
		private string serverName;

		private string auth;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 168, 104, 107, 103 })]
		public DirectTransportToken(string serverName)
		{
			org.apache.commons.lang.Validate.notEmpty(serverName, "serverName=empty");
			this.serverName = serverName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 163, 136 })]
		internal DirectTransportToken()
		{
		}

		public virtual string getServerName()
		{
			return serverName;
		}

		[LineNumberTable(new byte[] { 159, 175, 105, 107, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DirectTransportToken(string serverName, string auth)
			: this(serverName)
		{
			org.apache.commons.lang.Validate.notEmpty(auth, "auth=empty");
			this.auth = auth;
		}

		public virtual string getAuth()
		{
			return auth;
		}

		[LineNumberTable(new byte[] { 6, 99, 98, 124, 124 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			// The hash combines auth and then serverName. For auth null and serverName "a": 31*1+0
			// = 31, then 31*31+97 = 1058.
			num = 31 * num + ((auth != null) ? java.lang.String.instancehelper_hashCode(auth) : 0);
			num = 31 * num + ((serverName != null) ? java.lang.String.instancehelper_hashCode(serverName) : 0);
			return num;
		}

		[LineNumberTable(new byte[] { 21, 102, 101, 112, 103, 136, 138, 117, 136, 138, 117 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact runtime types are compared, so an instance of a subclass never equals a plain
			// DirectTransportToken, even with the same fields.
			if ((object)GetType() != (object)obj.GetType())
			{
				return false;
			}
			DirectTransportToken directTransportToken2 = (DirectTransportToken)obj;
			// Null fields count as equal only to null, which lets tokens from the internal
			// constructor equal each other.
			if (auth == null)
			{
				if (directTransportToken2.auth != null)
				{
					return false;
				}
			}
			else if (!java.lang.String.instancehelper_equals(auth, (object)directTransportToken2.auth))
			{
				return false;
			}
			if (serverName == null)
			{
				if (directTransportToken2.serverName != null)
				{
					return false;
				}
			}
			else if (!java.lang.String.instancehelper_equals(serverName, (object)directTransportToken2.serverName))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(96)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// auth is not included, so tokens that differ only in auth print the same text; with a
			// null serverName the text ends in "null".
			return new java.lang.StringBuilder().append("direct://").append(serverName).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(101)]
		public virtual string getIdentifierString()
		{
			// Produces the same text as toString, so the identifier also ignores auth.
			return new java.lang.StringBuilder().append("direct://").append(serverName).toString();
		}
	}
}
