namespace com.obnovan.simian
{
	/// <summary>
	/// Walks a base directory, descending into the directories that the filter accepts and loading
	/// every other file that it accepts.
	/// </summary>
	internal sealed class FileCollector : java.lang.Object
	{
		private readonly java.io.File baseDirectory_;

		private readonly java.io.FileFilter filter_;

		private readonly FileLoader loader_;

		public FileCollector(java.io.File baseDirectory, java.io.FileFilter filter, FileLoader loader)
		{
			Guard.RequireNotNull(baseDirectory, "baseDirectory");
			Guard.RequireNotNull(filter, "filter");
			Guard.RequireNotNull(loader, "loader");
			baseDirectory_ = baseDirectory;
			filter_ = filter;
			loader_ = loader;
		}

		public void Run()
		{
			Collect(baseDirectory_);
		}

		private void Collect(java.io.File directory)
		{
			java.io.File[] files = directory.listFiles(filter_);
			if (files == null)
			{
				return;
			}
			foreach (java.io.File file in files)
			{
				if (file.isDirectory())
				{
					Collect(file);
				}
				else
				{
					loader_.load(file);
				}
			}
		}
	}
}
