/*
 * Builds the writer chain from the handler and options through the base factory, then returns a
 * line-passing parser that feeds that chain.
 */
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	internal sealed class CobolParserFactory : ParserFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CobolParserFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser Create(ILineHandler handler, Options options)
		{
			ICodeWriter writer = BuildListenerChain(handler, options);
			return new CobolParser(writer);
		}
	}
}
