/*
 * Holds a pair of start and end markers and tests whether text begins with either, ignoring case.
 * Parse builds a pair from "START:END" text, and toString rebuilds that form from the stored
 * markers.
 */
namespace com.obnovan.simian
{
	public sealed class BlockMarkers : java.lang.Object
	{
		private string start;
		private string end;

		private bool StartsWith(java.lang.CharSequence text, string marker)
		{
			int length = java.lang.String.instancehelper_length(marker);
			// The length check comes first so subSequence never runs past the end of the text.
			// Only a prefix as long as the marker is compared, so "BEGIN block" matches the marker
			// "begin".
			return text.length() >= length
				&& java.lang.String.instancehelper_equalsIgnoreCase(java.lang.Object.instancehelper_toString(text.subSequence(0, length).ToObject()), marker);
		}
		
		public BlockMarkers(string start, string end)
		{
			Guard.RequireNotNull(start, "start");
			Guard.RequireNotNull(end, "end");
			this.start = start;
			this.end = end;
		}
		
		public bool isStart(java.lang.CharSequence text)
		{
			Guard.RequireNotNull(text.ToObject(), "text");
			return this.StartsWith(text, this.start);
		}
		
		public bool isEnd(java.lang.CharSequence text)
		{
			Guard.RequireNotNull(text.ToObject(), "text");
			return this.StartsWith(text, this.end);
		}
		
		public override string toString()
		{
			return new java.lang.StringBuilder().append(this.start).append(":").append(this.end).toString();
		}
		
		internal static BlockMarkers Parse(string text)
		{
			Guard.RequireNotNull(text, "s");
			int separator = java.lang.String.instancehelper_indexOf(text, ':');
			// Rejects a missing colon (index -1) and a leading colon (index 0). Splitting at the
			// first colon means "a:b:c" yields start "a" and end "b:c".
			Guard.RequireTrue(separator > 0, "invalid block markers");
			string start = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(text, 0, separator));
			string end = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(text, separator + 1));
			Guard.RequireTrue(java.lang.String.instancehelper_length(start) > 0, "invalid block markers");
			Guard.RequireTrue(java.lang.String.instancehelper_length(end) > 0, "invalid block markers");
			return new BlockMarkers(start, end);
		}
	}
}
