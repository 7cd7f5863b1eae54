namespace com.obnovan.simian
{
	internal sealed class IdentifierMaskFilter : ListenerDecorator
	{
		private const char Mask = '_';
		
		public IdentifierMaskFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		/// <summary>
		/// Every kind but a keyword is replaced by the mask, and keywords pass through unchanged.
		/// </summary>
		public override void Write(string name, int kind)
		{
			if (kind != ICodeWriter.Keyword)
			{
				this.Write(Mask);
				return;
			}
			base.Write(name, kind);
		}
	}
}
