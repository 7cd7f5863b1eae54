/*
 * Context for a check: registers audit listeners, looks up source files by name, and creates
 * blocks from a range, hash and previous block.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface ICheckContext
    {
        void AddListener(AuditListener listener);

        SourceFile GetSourceFile(string filename);

        Block CreateBlock(SourceFile sourceFile, int startLineNumber, int endLineNumber, long hash, Block previous);
    }
}
