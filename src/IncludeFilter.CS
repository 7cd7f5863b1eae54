namespace com.obnovan.simian
{
	internal sealed class IncludeFilter : GlobFileFilter
	{
		public IncludeFilter(GlobPattern pattern) : base(pattern)
		{
		}
		
		public override bool accept(java.io.File file)
		{
			Guard.RequireNotNull(file, "file");
			return base.Matches(file.getPath(), file.isDirectory());
		}
	}
}
