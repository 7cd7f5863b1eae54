namespace com.obnovan.simian
{
	internal sealed class IdentifierMaskFilter : ListenerDecorator
	{
		private const char Mask = '_';
		
		public IdentifierMaskFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		/// <summary>
		/// Every kind except 5 is replaced by the mask, and kind 5 passes through unchanged.
		/// </summary>
		public override void Write(string name, int kind)
		{
			if (kind != 5)
			{
				this.Write(Mask);
				return;
			}
			base.Write(name, kind);
		}
	}
}
