/*
 * Builds the default stream parser: the given line handler is wrapped once per configured
 * ignore-block marker set, then by a TextCollector, and the parser tokenizes input with a fixed
 * character classification.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal sealed class DefaultParserFactory : ParserFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DefaultParserFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser Create(ILineHandler handler, Options options)
		{
			ILineHandler decorated = handler;
			if (options.hasOption(Option.IGNORE_BLOCKS))
			{
				java.util.Iterator iterator = ((java.util.Set)options.getOption(Option.IGNORE_BLOCKS)).iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					BlockMarkers blockMarkers = (BlockMarkers)iterator.next();
					// Each filter wraps the previous one, so the marker set iterated last is
					// outermost and sees each line first.
					decorated = new MarkerFilterHandler(decorated, blockMarkers);
				}
			}
			return new DefaultParserFactory.DefaultParser(new TextCollector(decorated));
		}

		internal sealed class DefaultParser : ParserBase
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public DefaultParser(ICodeWriter writer) : base(writer)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int parse(java.io.Reader reader)
			{
				Tokenizer tokenizer = new Tokenizer(reader);
				// After clearing, only the ranges marked below count as word or whitespace
				// characters; words are lowercased, so letter case does not change tokens.
				tokenizer.ClearAllClasses();
				tokenizer.MarkWordRange(97, 122);
				tokenizer.MarkWordRange(65, 90);
				tokenizer.MarkWordRange(48, 57);
				tokenizer.SetLowercaseWords(true);
				tokenizer.MarkWhitespaceRange(0, 32);
				tokenizer.MarkWhitespaceRange(33, 33);
				tokenizer.MarkWhitespaceRange(34, 34);
				tokenizer.MarkWhitespaceRange(39, 39);
				tokenizer.MarkWhitespaceRange(46, 46);
				tokenizer.MarkWhitespaceRange(58, 59);
				tokenizer.MarkWhitespaceRange(63, 63);
				tokenizer.MarkWhitespaceRange(44, 44);
				// StreamLoader passes this result to SetLineCounts as the first count.
				return this.ParseTokens(tokenizer);
			}
		}
	}
}
