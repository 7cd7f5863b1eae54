namespace com.obnovan.simian
{
	internal sealed class ExcludeFilter : GlobFileFilter
	{
		public ExcludeFilter(GlobPattern pattern) : base(pattern)
		{
		}
		
		public override bool accept(java.io.File file)
		{
			Guard.RequireNotNull(file, "file");
			return base.Matches(file.getPath(), false);
		}
	}
}
