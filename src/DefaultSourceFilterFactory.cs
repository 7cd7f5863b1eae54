/*
 * Builds the parser for the default source type: BuildListenerChain wraps the handler, a
 * SingleQuoteEscapingWriter wraps that chain, and a WordTokenParser feeds the whole stack.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	[SourceFile(null)]
	internal sealed class DefaultSourceFilterFactory : ParserFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DefaultSourceFilterFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser Create(ILineHandler handler, Options options)
		{
			return new WordTokenParser(new SingleQuoteEscapingWriter(BuildListenerChain(handler, options)));
		}
	}
}
