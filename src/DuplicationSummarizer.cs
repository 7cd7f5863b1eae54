/*
 * Counts as events pass down a listener chain, forwarding each one unchanged, and then serves as
 * the CheckSummary itself. startCheck restarts the clock and fileProcessed adds to the file and
 * line totals. startSet records the set length, which block then charges once per block. The
 * no-argument endCheck stops the clock and passes this object down as the summary.
 */
namespace com.obnovan.simian
{
	/// <summary>
	/// Forwards every event and keeps the totals of the check: files, lines, duplicate blocks,
	/// lines and files, and the processing time.
	/// </summary>
	internal sealed class DuplicationSummarizer : DecoratorAuditListener, CheckSummary
	{
		private readonly global::System.Diagnostics.Stopwatch stopwatch_ = new global::System.Diagnostics.Stopwatch();

		private int totalFileCount_;

		private int totalRawLineCount_;

		private int totalSignificantLineCount_;

		private int duplicateFileCount_;

		private int duplicateLineCount_;

		private int duplicateBlockCount_;

		private int setLineCount_;

		public DuplicationSummarizer(AuditListener listener) : base(listener)
		{
		}

		public override void startCheck(Options options)
		{
			stopwatch_.Restart();
			base.startCheck(options);
		}

		public override void fileProcessed(SourceFile sourceFile)
		{
			totalFileCount_++;
			totalRawLineCount_ += sourceFile.getRawLineCount();
			totalSignificantLineCount_ += sourceFile.getSignificantLineCount();
			base.fileProcessed(sourceFile);
		}

		public override void startSet(int lineCount)
		{
			setLineCount_ = lineCount;
			base.startSet(lineCount);
		}

		public override void block(Block block)
		{
			duplicateBlockCount_++;
			// Each block is charged the whole set length, so a 6-line set found in 3 blocks adds
			// 18.
			duplicateLineCount_ += setLineCount_;
			// A file is counted once, at its first duplicate block, and the mark stays on the
			// SourceFile afterwards.
			if (!block.getSourceFile().IsProcessed())
			{
				block.getSourceFile().MarkProcessed();
				duplicateFileCount_++;
			}
			base.block(block);
		}

		/// <summary>
		/// Ends the check, handing these totals down the chain.
		/// </summary>
		public void endCheck()
		{
			stopwatch_.Stop();
			endCheck(this);
		}

		public int getDuplicateFileCount()
		{
			return duplicateFileCount_;
		}

		public int getDuplicateLineCount()
		{
			return duplicateLineCount_;
		}

		public int getDuplicateBlockCount()
		{
			return duplicateBlockCount_;
		}

		public int getDuplicateLinePercentage()
		{
			// Integer division truncates: 18 duplicate lines out of 400 significant gives 1800 /
			// 400 = 4. With no significant lines the result is 0 rather than a division by zero.
			return totalSignificantLineCount_ == 0 ? 0 : duplicateLineCount_ * 100 / totalSignificantLineCount_;
		}

		public int getTotalFileCount()
		{
			return totalFileCount_;
		}

		public int getTotalRawLineCount()
		{
			return totalRawLineCount_;
		}

		public int getTotalSignificantLineCount()
		{
			return totalSignificantLineCount_;
		}

		public long getProcessingTime()
		{
			return stopwatch_.ElapsedMilliseconds;
		}
	}
}
