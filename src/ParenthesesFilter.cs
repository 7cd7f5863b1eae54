/*
 * Applies the base filter's delimiter nesting to parentheses, so newlines inside a parenthesised
 * span are dropped.
 */
namespace com.obnovan.simian
{
	internal sealed class ParenthesesFilter : DelimiterNestingFilter
	{
		public ParenthesesFilter(ICodeWriter writer) : base('(', ')', writer)
		{
		}
	}
}
