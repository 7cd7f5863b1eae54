/*
 * Lower-cases every identifier name, whatever its kind, before passing it on, so names differing
 * only in case match.
 */
namespace com.obnovan.simian
{
	internal sealed class IdentifierCaseFilter : ListenerDecorator
	{
		public IdentifierCaseFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		public override void Write(string name, int kind)
		{
			Guard.RequireNotNull(name, "name");
			base.Write(java.lang.String.instancehelper_toLowerCase(name), kind);
		}
	}
}
