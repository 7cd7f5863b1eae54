/*
 * Parses one source at a time with a parser chosen by the LANGUAGE option or the file extension,
 * and turns each reported line into overlapping windows of threshold lines. A ring buffer of
 * threshold - 1 accumulators receives every line. When the buffer is full, one accumulator is
 * finished into a Checker-created block chained after the previous one, then restarted at the
 * current line. Per-file state is reset in load's finally block, and parsers are cached per
 * language.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	public sealed class StreamLoader : java.lang.Object
	{
		private Checker checker;
		private SourceFile sourceFile;
		private Block currentBlock;
		private RingBuffer blocks;
		private int lineNumber;
		private StreamLoader.LineHandler lineHandler;
		private java.util.Map parsers;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(string filename, java.io.Reader r)
		{
			sourceFile = checker.CreateSourceFile(filename);
			// A source file that already has line counts is not parsed again.
			if (!sourceFile.HasLineCounts())
			{
				// The counter counts lines that reach LineHandler, that is, lines that passed any
				// filters.
				lineNumber = 0;
				try
				{
					// The parser's return value and the visited-line count are stored together;
					// fileProcessed is reported only when parsing does not throw.
					sourceFile.SetLineCounts(GetParser(GetLanguage()).parse(r), lineNumber);
					checker.getListener().fileProcessed(sourceFile);
				}
				finally
				{
					// Clearing drops accumulators that never reached threshold lines, and nulling
					// currentBlock keeps one file's blocks from chaining into the next.
					blocks.Clear();
					sourceFile = null;
					currentBlock = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StreamLoader(Checker c)
		{
			lineHandler = new StreamLoader.LineHandler(this, null);
			parsers = new java.util.HashMap();
			Guard.RequireNotNull(c, "checker");
			checker = c;
			blocks = new RingBuffer(checker.getOptions().getThreshold() - 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Language GetLanguage()
		{
			Language language = (Language)checker.getOptions().getOption(Option.LANGUAGE);
			return language != null ? language : LanguageForExtension(sourceFile.GetExtension());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IStreamParser GetParser(Language language)
		{
			IStreamParser parser = (IStreamParser)parsers.get(language);
			if (parser == null)
			{
				// Each language gets one parser, reused for later files; all of them feed the same
				// lineHandler and therefore this loader's per-file state.
				parser = language.GetParserFactory().Create(lineHandler, checker.getOptions());
				parsers.put(language, parser);
			}
			return parser;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Language LanguageForExtension(string extension)
		{
			return Language.isValidLanguage(extension) ? Language.valueOf(extension) : GetDefaultLanguage();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Language GetDefaultLanguage()
		{
			Language language = (Language)checker.getOptions().getOption(Option.DEFAULT_LANGUAGE);
			return language != null ? language : Language.DEFAULT;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(string filename, java.io.InputStream @is)
		{
			load(filename, new java.io.InputStreamReader(@is));
		}

		internal static int NextLineNumber(StreamLoader loader)
		{
			return ++loader.lineNumber;
		}

		internal static RingBuffer GetBlockList(StreamLoader loader)
		{
			return loader.blocks;
		}

		internal static Block SetCurrentBlock(StreamLoader loader, Block block)
		{
			loader.currentBlock = block;
			return block;
		}

		internal static SourceFile GetSourceFile(StreamLoader loader)
		{
			return loader.sourceFile;
		}

		internal static Block GetCurrentBlock(StreamLoader loader)
		{
			return loader.currentBlock;
		}

		internal static Checker GetChecker(StreamLoader loader)
		{
			return loader.checker;
		}

		internal sealed class SyntheticAccessTag : java.lang.Object
		{
		}

		internal sealed class LineHandler : java.lang.Object, ILineHandler
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal LineHandler(StreamLoader owner, StreamLoader.SyntheticAccessTag tag) : this(owner)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private LineHandler(StreamLoader owner) : base()
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Visit(int lineNumber, HashingStringBuilder line)
			{
				// Advances the loader's own counter, kept apart from the lineNumber argument used
				// for block bounds.
				StreamLoader.NextLineNumber(owner);
				java.util.Iterator iterator = StreamLoader.GetBlockList(owner).GetIterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					((BlockAccumulator)iterator.next()).Accumulate(lineNumber, line);
				}
				BlockAccumulator accumulator;
				if (StreamLoader.GetBlockList(owner).Size() == StreamLoader.GetBlockList(owner).Capacity())
				{
					accumulator = (BlockAccumulator)StreamLoader.GetBlockList(owner).Remove();
					accumulator.Finish();
				}
				else
				{
					accumulator = new BlockAccumulator(owner, null);
				}
				accumulator.Begin(lineNumber, line);
				StreamLoader.GetBlockList(owner).Add(accumulator);
			}

			internal StreamLoader owner;
		}

		internal sealed class BlockAccumulator : java.lang.Object
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal BlockAccumulator(StreamLoader owner, StreamLoader.SyntheticAccessTag tag) : this(owner)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private BlockAccumulator(StreamLoader owner)
			{
				this.owner = owner;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Accumulate(int lineNumber, HashingStringBuilder line)
			{
				Guard.RequireNotNull(line, "line");
				hash = HashCombiner.CombineHash(hash, line.GetHashValue());
				endLineNumber = lineNumber;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Begin(int lineNumber, HashingStringBuilder line)
			{
				startLineNumber = lineNumber;
				endLineNumber = lineNumber;
				// Zeroing the hash makes a reused accumulator independent of its previous window.
				hash = 0L;
				this.Accumulate(lineNumber, line);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Finish()
			{
				// The new block takes the current block as predecessor and then becomes current,
				// so a file's blocks form one chain in finish order.
				StreamLoader.SetCurrentBlock(owner, StreamLoader.GetChecker(owner).CreateBlock(StreamLoader.GetSourceFile(owner), startLineNumber, endLineNumber, hash, StreamLoader.GetCurrentBlock(owner)));
			}

			internal StreamLoader owner;

			private int startLineNumber;

			private int endLineNumber;

			private long hash;
		}
	}
}
