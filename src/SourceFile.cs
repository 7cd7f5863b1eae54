/*
 * Holds a file name, raw and significant line counts that stay at -1 until set, and a flag that
 * marks the file as processed. The lowercase extension is worked out from the name each time it is
 * requested.
 */
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	public sealed class SourceFile : java.lang.Object
	{
		private readonly string filename_;

		private int rawLineCount_;

		private int significantLineCount_;

		private bool processed_;

		internal void MarkProcessed()
		{
			processed_ = true;
		}

		public string getFilename()
		{
			return filename_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SourceFile(string filename)
		{
			Guard.RequireNotNull(filename, "filename");
			filename_ = filename;
			// -1 means the counts are unknown. HasLineCounts tests only the raw count, so
			// SetLineCounts sets both counts together.
			rawLineCount_ = -1;
			significantLineCount_ = -1;
			processed_ = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SourceFile(string filename, string language)
		{
			Guard.RequireNotNull(filename, "filename");
			Guard.RequireNotNull(language, "language");
			filename_ = filename;
			rawLineCount_ = -1;
			significantLineCount_ = -1;
			processed_ = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetExtension()
		{
			// Uses the last dot: 'a.tar.GZ' gives 'gz', while 'README' and a name ending in '.'
			// both give an empty string.
			int index = filename_.LastIndexOf('.');
			if (index == -1)
			{
				return "";
			}
			return filename_.Substring(index + 1).ToLower();
		}

		internal bool HasLineCounts()
		{
			return rawLineCount_ != -1;
		}

		internal void SetLineCounts(int rawLineCount, int significantLineCount)
		{
			rawLineCount_ = rawLineCount;
			significantLineCount_ = significantLineCount;
		}

		public int getRawLineCount()
		{
			return rawLineCount_;
		}

		public int getSignificantLineCount()
		{
			return significantLineCount_;
		}

		internal bool IsProcessed()
		{
			return processed_;
		}
	}
}
