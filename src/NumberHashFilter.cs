/*
 * Replaces every number write with a single '#' character, so all numbers compare equal.
 */
namespace com.obnovan.simian
{
	internal sealed class NumberHashFilter : ListenerDecorator
	{
		private const char Mask = '#';
		
		public NumberHashFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		public override void Write(double d)
		{
			base.Write(Mask);
		}
	}
}
