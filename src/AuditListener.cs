/*
 * Listener callbacks for a check; the audit writers expect startCheck, then startSet, blocks and
 * endSet per set, then endCheck.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface AuditListener
    {
        void startCheck(Options options);

        void fileProcessed(SourceFile sourceFile);

        void startSet(int lineCount);

        void block(Block block);

        void endSet(string text);

        void endCheck(CheckSummary summary);
    }
}
