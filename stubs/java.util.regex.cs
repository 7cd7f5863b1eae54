// Stand-in for the Java class library (java.util.regex): compiling a pattern and matching a whole
// string, handed on to .NET's Regex.
using System.Text.RegularExpressions;

namespace java.util.regex
{
	public sealed class Pattern : java.lang.Object
	{
		public const int CASE_INSENSITIVE = 2;

		private readonly Regex regex;

		private Pattern(string pattern, int flags)
		{
			RegexOptions options = RegexOptions.CultureInvariant;
			if ((flags & CASE_INSENSITIVE) != 0)
			{
				options |= RegexOptions.IgnoreCase;
			}
			regex = new Regex("\\A(?:" + pattern + ")\\z", options);
		}

		public static Pattern compile(string pattern, int flags)
		{
			return new Pattern(pattern, flags);
		}

		public Matcher matcher(string input)
		{
			return new Matcher(regex, input);
		}
	}

	public sealed class Matcher : java.lang.Object
	{
		private readonly Regex regex;

		private readonly string input;

		internal Matcher(Regex regex, string input)
		{
			this.regex = regex;
			this.input = input;
		}

		/// <summary>True when the whole input matches the pattern.</summary>
		public bool matches()
		{
			return regex.IsMatch(input);
		}
	}
}
