/*
 * Turns a file glob into an anchored, case-insensitive regular expression and keeps the directory
 * prefix that comes before the first wildcard. A single '*' and '?' match within one path segment,
 * '**' matches across separators, and either '/' or '\' in the glob matches both separators. A
 * glob containing '**' also makes every directory match.
 */
using System.Runtime.CompilerServices;
using java.io;
using java.text;
using java.util.regex;

namespace com.obnovan.simian
{
	internal sealed class GlobPattern : java.lang.Object
	{
		private readonly File subtree_;

		private readonly Pattern pattern_;

		private readonly bool recursive_;

		private const string PATH_SEPARATOR_REGEX = "(\\\\|/)";

		public File BaseDirectory()
		{
			return subtree_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Matches(string path, bool isDir)
		{
			Guard.RequireNotNull(path, "path");
			return pattern_.matcher(path).matches() || (isDir && recursive_);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobPattern(string glob)
		{
			Guard.RequireNotNull(glob, "glob");
			bool recursive = false;
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			bool inLiteralPrefix = true;
			// Index of the last separator before the first wildcard. It stays -1 when there is
			// none, which gives an empty base directory.
			int lastSeparator = -1;
			stringBuilder.append('^');
			StringCharacterIterator stringCharacterIterator = new StringCharacterIterator(glob);
			char c = stringCharacterIterator.first();
			while (c != '\uffff')
			{
				switch (c)
				{
				default:
					stringBuilder.append(c);
					break;
				// Regex metacharacters are escaped so that they match themselves literally.
				case '$':
				case '(':
				case ')':
				case '+':
				case '.':
				case '[':
				case ']':
				case '^':
				case '{':
				case '|':
				case '}':
					stringBuilder.append('\\');
					stringBuilder.append(c);
					break;
				case '*':
					// Looks ahead for a second '*'. If there is none, previous() steps back so the
					// following character is still processed.
					if (stringCharacterIterator.next() == '*')
					{
						recursive = true;
						stringBuilder.append(".*");
					}
					else
					{
						stringCharacterIterator.previous();
						stringBuilder.append("[^\\\\/]*");
					}
					inLiteralPrefix = false;
					break;
				case '/':
				case '\\':
					if (inLiteralPrefix)
					{
						lastSeparator = stringCharacterIterator.getIndex();
					}
					stringBuilder.append(PATH_SEPARATOR_REGEX);
					break;
				case '?':
					stringBuilder.append("[^\\\\/]");
					inLiteralPrefix = false;
					break;
				}
				c = stringCharacterIterator.next();
			}
			stringBuilder.append('$');
			subtree_ = new File(glob.Substring(0, lastSeparator + 1));
			pattern_ = Pattern.compile(stringBuilder.toString(), Pattern.CASE_INSENSITIVE);
			recursive_ = recursive;
		}
	}
}
