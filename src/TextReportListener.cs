/*
 * Writes the text shared by the line-based reports as check events arrive, leaving the block lines
 * to subclasses. The constructor writes the banner, so it comes before the options line from
 * startCheck. endCheck writes three total lines and then passes the summary to the base class.
 */
namespace com.obnovan.simian
{
	/// <summary>
	/// Base of the line-oriented reports: the banner when asked for, the options, a heading for each
	/// set and the totals at the end; subclasses write the blocks.
	/// </summary>
	internal abstract class TextReportListener : PrintingAuditListener
	{
		protected internal TextReportListener(java.io.OutputStream stream, bool includeBanner) : base(stream)
		{
			if (includeBanner)
			{
				WriteLine(Version.BANNER);
			}
		}

		public override void startCheck(Options options)
		{
			Guard.RequireNotNull(options, "options");
			WriteLine(options.ToString());
		}

		public override void startSet(int lineCount)
		{
			WriteLine(new java.lang.StringBuilder().append("Found ").append(lineCount).append(" duplicate lines in the following files:").toString());
		}

		public override void endSet(string text)
		{
			// A null text writes nothing, so such a set shows only its heading and block lines.
			if (text != null)
			{
				WriteLine(text);
			}
		}

		public override void endCheck(CheckSummary summary)
		{
			WriteLine(new java.lang.StringBuilder().append("Found ").append(summary.getDuplicateLineCount()).append(" duplicate lines in ").append(summary.getDuplicateBlockCount()).append(" blocks in ").append(summary.getDuplicateFileCount()).append(" files").toString());
			WriteLine(new java.lang.StringBuilder().append("Processed a total of ").append(summary.getTotalSignificantLineCount()).append(" significant (").append(summary.getTotalRawLineCount()).append(" raw) lines in ").append(summary.getTotalFileCount()).append(" files").toString());
			// Milliseconds become seconds with three decimals and an invariant '.' separator, so
			// 1234 ms prints as 1.234sec.
			WriteLine("Processing time: " + (summary.getProcessingTime() / 1000.0).ToString("0.000", global::System.Globalization.CultureInfo.InvariantCulture) + "sec");
			base.endCheck(summary);
		}
	}
}
