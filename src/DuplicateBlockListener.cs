/*
 * Writes each duplicate block as one compiler-style warning line; file-processed events write
 * nothing.
 */
namespace com.obnovan.simian
{
	internal sealed partial class DuplicateBlockListener : TextReportListener
	{
		public DuplicateBlockListener(java.io.OutputStream stream, bool includeBanner) : base(stream, includeBanner)
		{
		}
		
		public override void fileProcessed(SourceFile sourceFile)
		{
		}
		
		public override void block(Block block)
		{
			Guard.RequireNotNull(block, "block");
			int startLine = block.getStartLineNumber();
			WriteLine(block.getSourceFile().getFilename() + "(" + startLine + "): warning DUP0001: Between lines " + startLine + " and " + block.getEndLineNumber());
		}
	}
}
