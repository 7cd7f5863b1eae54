using System;
namespace com.obnovan.simian
{
	internal sealed class IncludeExcludeFilter : Object, java.io.FileFilter
	{
		public IncludeExcludeFilter(java.io.FileFilter includes, java.io.FileFilter excludes)
		{
			Guard.RequireNotNull(includes, "includes");
			Guard.RequireNotNull(excludes, "excludes");
			this.includes = includes;
			this.excludes = excludes;
		}
		
		public bool accept(java.io.File file)
		{
			return includes.accept(file) && !excludes.accept(file);
		}
		
		private readonly java.io.FileFilter includes;
		
		private readonly java.io.FileFilter excludes;
	}
}
