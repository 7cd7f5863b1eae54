/*
 * Accumulates text in a StringBuilder while each append folds a value into a running hash through
 * HashCombiner, and exposes the text as a CharSequence with prefix and substring tests. The hash
 * follows the sequence of appends, not just the final text: "ab" then "c" gives 31*3105+99 =
 * 96354, while "a" then "bc" gives 31*97+3137 = 6144.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using System;
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	[SourceFile(null)]
	[Implements(new string[]
	{
		"java.lang.CharSequence"
	})]
	public sealed class HashingStringBuilder : java.lang.Object, java.lang.CharSequence.__Interface
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.lang.StringBuilder buffer;

		// Starts at zero and changes only in AppendString and AppendChar.
		private long hash;

		private const int InitialCapacity = 128;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashingStringBuilder()
		{
			this.buffer = new java.lang.StringBuilder(InitialCapacity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashingStringBuilder AppendDouble(double value)
		{
			return this.AppendString(java.lang.Double.toString(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashingStringBuilder AppendString(string s)
		{
			Guard.RequireNotNull(s, "s");
			this.buffer.append(s);
			// Each string counts as one value, its Java string hash, rather than char by char.
			this.hash = HashCombiner.CombineHash(this.hash, java.lang.String.instancehelper_hashCode(s));
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashingStringBuilder AppendChar(char c)
		{
			this.buffer.append(c);
			this.hash = HashCombiner.CombineHash(this.hash, c);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEmpty()
		{
			// Judged by the buffer only, so after RemoveLeading this can be true while the hash is
			// non-zero.
			return this.buffer.length() == 0;
		}

		public long GetHashValue()
		{
			return this.hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MatchesFrom(string s, int start)
		{
			// Compares s from start against the buffer at the same indices; the caller must make
			// sure the buffer is at least as long as s, as StartsWith does, or charAt goes out of
			// range.
			for (int index = start; index < java.lang.String.instancehelper_length(s); index++)
			{
				if (java.lang.String.instancehelper_charAt(s, index) != this.buffer.charAt(index))
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashingStringBuilder(string s)
		{
			this.buffer = new java.lang.StringBuilder(InitialCapacity);
			this.AppendString(s);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HashingStringBuilder RemoveLeading(int count)
		{
			// Only the text is trimmed; the hash keeps the contributions of the removed
			// characters.
			this.buffer.delete(0, count);
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(string s)
		{
			return this.buffer.indexOf(s) != -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool StartsWith(string s)
		{
			Guard.RequireNotNull(s, "s");
			// The length test runs first so that MatchesFrom never reads past the buffer.
			return java.lang.String.instancehelper_length(s) <= this.buffer.length() && this.MatchesFrom(s, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool StartsWithChar(char c)
		{
			return this.buffer.length() > 0 && this.buffer.charAt(0) == c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int length()
		{
			return this.buffer.length();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public char charAt(int index)
		{
			return this.buffer.charAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public java.lang.CharSequence subSequence(int start, int end)
		{
			return this.buffer.subSequence(start, end);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return this.buffer.toString();
		}
	}
}
