/*
 * Drops any word found in the trigger set and sets a flag that suppresses newlines. The next int
 * write clears the flag and is itself forwarded.
 */
namespace com.obnovan.simian
{
	internal sealed class TriggerWordFilter : ListenerDecorator
	{
		private java.util.Set triggerWords;
		private bool discarding;
		
		public TriggerWordFilter(ICodeWriter writer, java.util.Set triggerWords) : base(writer)
		{
			Guard.RequireNotNull(triggerWords, "triggerWords");
			this.triggerWords = triggerWords;
		}
		
		public override void Write(int i)
		{
			this.discarding = false;
			base.Write(i);
		}
		
		public override void Write(string str, int i)
		{
			if (this.triggerWords.contains(str))
			{
				this.discarding = true;
				return;
			}
			base.Write(str, i);
		}
		
		public override void NewLine()
		{
			if (!this.discarding)
			{
				base.NewLine();
			}
		}
	}
}
