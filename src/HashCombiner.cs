/*
 * Combines hash values as 31 times the running hash plus the new value, so hash 2 and value 5 give
 * 67; the private constructor only calls Guard.Fail.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	[SourceFile(null)]
	internal sealed class HashCombiner : java.lang.Object
	{
		private const int HashMultiplier = 31;

		public static long CombineHash(long hash, long value)
		{
			return HashMultiplier * hash + value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HashCombiner()
		{
			Guard.Fail("Constructor should not be called");
		}
	}
}
