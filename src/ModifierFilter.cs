/*
 * Drops any word found in the given set, matched as an exact case-sensitive string; all other
 * words pass on with their kind.
 */
namespace com.obnovan.simian
{
	internal sealed class ModifierFilter : ListenerDecorator
	{
		private java.util.Set words;
		
		public ModifierFilter(java.util.Set words, ICodeWriter writer) : base(writer)
		{
			Guard.RequireNotNull(words, "words");
			this.words = words;
		}
		
		public override void Write(string word, int kind)
		{
			if (!this.words.contains(word))
			{
				base.Write(word, kind);
			}
		}
	}
}
