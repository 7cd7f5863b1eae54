/*
 * Plain-text report listener that prints each reported block as one line naming its start line,
 * end line and file; the rest of the output comes from the base listener.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    internal sealed class TextAuditWriter : TextReportListener
    {
        public TextAuditWriter(java.io.OutputStream stream, bool includeBanner) : base(stream, includeBanner)
        {
        }

        /// <summary>
        /// Empty body, so processed files add nothing to this report.
        /// </summary>
        public override void fileProcessed(SourceFile sourceFile)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void block(Block block)
        {
            Guard.RequireNotNull(block, "block");
            WriteLine(new java.lang.StringBuilder().append(" Between lines ").append(block.getStartLineNumber()).append(" and ").append(block.getEndLineNumber()).append(" in ").append(block.getSourceFile().getFilename()).toString());
        }
    }
}
