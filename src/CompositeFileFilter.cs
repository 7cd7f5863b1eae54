namespace com.obnovan.simian
{
	/// <summary>
	/// Accepts a file that any filter of a list accepts, so an empty list of excludes leaves out
	/// nothing.
	/// </summary>
	internal sealed class CompositeFileFilter : java.lang.Object, java.io.FileFilter
	{
		private readonly java.util.List filters_;

		public CompositeFileFilter(java.util.List filters)
		{
			Guard.RequireNotNull(filters, "filters");
			filters_ = filters;
		}

		public bool accept(java.io.File file)
		{
			java.util.Iterator iterator = filters_.iterator();
			while (iterator.hasNext())
			{
				if (((java.io.FileFilter)iterator.next()).accept(file))
				{
					return true;
				}
			}
			return false;
		}
	}
}
