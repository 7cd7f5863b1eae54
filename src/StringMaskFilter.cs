namespace com.obnovan.simian
{
	internal sealed class StringMaskFilter : ListenerDecorator
	{
		private const char Mask = '_';
		
		public StringMaskFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		/// <summary>
		/// Only variable names are masked, and every other kind passes through unchanged.
		/// </summary>
		public override void Write(string name, int kind)
		{
			if (kind != ICodeWriter.Variable)
			{
				base.Write(name, kind);
				return;
			}
			this.Write(Mask);
		}
	}
}
