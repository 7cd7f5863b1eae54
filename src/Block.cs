/*
 * A line range in one source file, reported inside a duplicate set.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface Block
    {
        SourceFile getSourceFile();

        int getStartLineNumber();

        int getEndLineNumber();

        bool isSubsumed();
    }
}
