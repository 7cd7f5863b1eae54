namespace com.obnovan.simian
{
	/// <summary>
	/// Reads the text area of fixed-format COBOL lines: comment lines, with '*' or '/' in column 7,
	/// are skipped, and each other line gives its columns 8 to 72 without trailing spaces.
	/// </summary>
	public class CobolLineReader : java.io.LineNumberReader
	{
		private const int IndicatorColumn = 6;

		private const int TextStart = 7;

		private const int TextEnd = 72;

		public CobolLineReader(java.io.Reader reader) : base(reader)
		{
		}

		/// <summary>
		/// The next line's text, null at the end; getLineNumber then gives that line's number.
		/// </summary>
		public override string readLine()
		{
			string line;
			do
			{
				line = base.readLine();
			}
			while (line != null && line.Length > IndicatorColumn && (line[IndicatorColumn] == '*' || line[IndicatorColumn] == '/'));
			if (line == null)
			{
				return null;
			}
			if (line.Length <= TextStart)
			{
				return "";
			}
			return line.Substring(TextStart, global::System.Math.Min(line.Length, TextEnd) - TextStart).TrimEnd(' ');
		}
	}
}
