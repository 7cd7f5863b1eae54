/*
 * Applies the base filter's delimiter nesting to square brackets, so newlines inside them are
 * dropped.
 */
namespace com.obnovan.simian
{
	internal sealed class SquareBracketFilter : DelimiterNestingFilter
	{
		public SquareBracketFilter(ICodeWriter writer) : base('[', ']', writer)
		{
		}
	}
}
