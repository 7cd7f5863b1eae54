/*
 * Wraps the caller's audit listener in a summarizer, with a duplicate-text listener in between
 * when that option is set. It builds a block collector sized by the threshold option and starts
 * the check as soon as it is constructed. Source files and blocks are created through the
 * collector via CreateSourceFile and CreateBlock. check() then attaches the summarizer to the
 * collector, ends the check and turns the summary into a pass or fail result.
 */
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	public sealed class Checker : java.lang.Object
	{
		private readonly DuplicationSummarizer auditListener_;

		private readonly ICheckContext duplicationManager_;

		private readonly Options options_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Checker(AuditListener listener, Options options)
		{
			Guard.RequireNotNull(options, "options");
			AuditListener auditListener = listener;
			if (options.hasOption(Option.REPORT_DUPLICATE_TEXT))
			{
				auditListener = new DuplicateTextListener(auditListener);
			}
			auditListener_ = new DuplicationSummarizer(auditListener);
			duplicationManager_ = new BlockCollector(options.getThreshold());
			options_ = options;
			// Starting here means the summarizer sees the start of the check before any source
			// file or block can be created through this object.
			auditListener_.startCheck(options_);
		}

		public Options getOptions()
		{
			return options_;
		}

		public AuditListener getListener()
		{
			return auditListener_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool check()
		{
			duplicationManager_.AddListener(auditListener_);
			auditListener_.endCheck();
			if (options_.hasOption(Option.FAIL_ON_DUPLICATION))
			{
				// An Integer value acts as a percentage ceiling: with 5, a duplicate percentage of
				// 4 passes and 5 fails. Any other value fails as soon as a single duplicate line
				// is counted.
				object option = options_.getOption(Option.FAIL_ON_DUPLICATION);
				if (option is java.lang.Integer)
				{
					return auditListener_.getDuplicateLinePercentage() < ((java.lang.Integer)option).intValue();
				}
				return auditListener_.getDuplicateLineCount() == 0;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SourceFile CreateSourceFile(string filename)
		{
			return duplicationManager_.GetSourceFile(filename);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Block CreateBlock(SourceFile sourceFile, int startLineNumber, int endLineNumber, long hash, Block previous)
		{
			return duplicationManager_.CreateBlock(sourceFile, startLineNumber, endLineNumber, hash, previous);
		}
	}
}
