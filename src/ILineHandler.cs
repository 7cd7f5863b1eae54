/*
 * Callback that takes a line number and that line's hashing builder.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface ILineHandler
    {
        void Visit(int lineNumber, HashingStringBuilder line);
    }
}
