namespace com.obnovan.simian
{
	internal sealed class NonClosingOutputStream : java.io.FilterOutputStream
	{
		public NonClosingOutputStream(java.io.OutputStream stream) : base(stream)
		{
		}
		
		public override void close()
		{
			flush();
		}
	}
}
