namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	public sealed class FileLoader : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(java.io.File f)
		{
			Guard.RequireNotNull((object)f, "file");
			// The reader is closed in the finally block even if loading throws. A failure on one
			// file in the array overloads stops the remaining files from loading.
			java.io.BufferedReader bufferedReader = new java.io.BufferedReader((java.io.Reader)new java.io.FileReader(f));
			try
			{
				streamLoader.load(f.getAbsolutePath(), (java.io.Reader)bufferedReader);
			}
			finally
			{
				((java.io.Reader)bufferedReader).close();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(string str)
		{
			Guard.RequireNotNull((object)str, "filename");
			load(new java.io.File(str));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileLoader(StreamLoader sl)
		{
			Guard.RequireNotNull(sl, "streamLoader");
			streamLoader = sl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(java.io.File[] farr)
		{
			Guard.RequireNotNull((object)farr, "files");
			int i = 0;
			while (true)
			{
				if (i >= farr.Length)
				{
					break;
				}
				load(farr[i]);
				i++;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(string[] strarr)
		{
			Guard.RequireNotNull((object)strarr, "filenames");
			int i = 0;
			while (true)
			{
				if (i >= strarr.Length)
				{
					break;
				}
				load(strarr[i]);
				i++;
			}
		}

		private StreamLoader streamLoader;
	}
}
