/*
 * Creates a stream parser for a given line handler and options.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface IParserFactory
    {
        IStreamParser Create(ILineHandler handler, Options options);
    }
}
