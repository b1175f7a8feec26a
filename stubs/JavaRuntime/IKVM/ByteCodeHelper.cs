// Stand-in for IKVM.Runtime.ByteCodeHelper: the helper IKVM-converted catch blocks call to see a
// caught .NET exception as a Java one (a Java exception as itself, a few runtime faults as their
// Java equivalents); null means "not of the Java type asked for", and the caller rethrows.
using System;

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			Exception mapped = (mode & MapFlags.NoRemapping) != 0 ? x : ikvm.runtime.Util.mapException(x);
			return mapped as T;
		}
	}
}
