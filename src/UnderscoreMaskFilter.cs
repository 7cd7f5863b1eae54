/*
 * Replaces every number and every quoted literal, whatever its quote, with a single underscore, so
 * they all compare equal.
 */
namespace com.obnovan.simian
{
	internal sealed class UnderscoreMaskFilter : ListenerDecorator
	{
		private const char Mask = '_';
		
		public UnderscoreMaskFilter(ICodeWriter processor) : base(processor)
		{
		}
		
		public override void Write(double value)
		{
			base.Write(Mask);
		}
		
		public override void Write(string text, char quote)
		{
			base.Write(Mask);
		}
	}
}
