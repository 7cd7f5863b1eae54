/*
 * Specializes the nesting filter to curly braces, passing '{' as opener and '}' as closer along
 * with the writer.
 */
using IKVM.Attributes;
using IKVM.Runtime;

using cli = System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
    internal sealed class BraceBlockParser : DelimiterNestingFilter
    {
        [cli.MethodImpl(cli.MethodImplOptions.NoInlining)]
        public BraceBlockParser(ICodeWriter writer) : base('{', '}', writer)
        {
        }
    }
}
