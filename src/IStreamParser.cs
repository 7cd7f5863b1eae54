/*
 * Parses text from a Java reader, returning an int; may throw IOException.
 */
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface IStreamParser
    {
        [Throws(new string[] { "java.io.IOException" })]
        int parse(java.io.Reader reader);
    }
}
