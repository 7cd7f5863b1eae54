/*
 * Lower-cases the text of double-quoted literals before passing them on, and text under any other
 * quote passes unchanged.
 */
namespace com.obnovan.simian
{
	internal sealed class StringCaseFilter : ListenerDecorator
	{
		public StringCaseFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		public override void Write(string text, char quote)
		{
			Guard.RequireNotNull(text, "text");
			if (quote == '"')
			{
				base.Write(java.lang.String.instancehelper_toLowerCase(text), quote);
			}
			else
			{
				base.Write(text, quote);
			}
		}
	}
}
