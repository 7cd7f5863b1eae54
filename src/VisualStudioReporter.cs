namespace com.obnovan.simian
{
	/// <summary>
	/// The emacs report: one "file:start: Between lines start and end" line for each block.
	/// </summary>
	internal sealed class VisualStudioReporter : TextReportListener
	{
		public VisualStudioReporter(java.io.OutputStream stream, bool includeBanner) : base(stream, includeBanner)
		{
		}

		public override void fileProcessed(SourceFile sourceFile)
		{
		}

		public override void block(Block block)
		{
			Guard.RequireNotNull(block, "block");
			WriteLine(new java.lang.StringBuilder().append(block.getSourceFile().getFilename()).append(':').append(block.getStartLineNumber()).append(": Between lines ").append(block.getStartLineNumber()).append(" and ").append(block.getEndLineNumber()).toString());
		}
	}
}
