/*
 * Opens files as buffered readers and hands each, named by its absolute path, to a StreamLoader.
 * The array overloads load entries in order, so an exception leaves later entries unloaded.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	public sealed class FileLoader : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(java.io.File f)
		{
			Guard.RequireNotNull(f, "file");
			java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.FileReader(f));
			try
			{
				// The absolute path is the name the StreamLoader uses when it creates the source
				// file.
				streamLoader.load(f.getAbsolutePath(), bufferedReader);
			}
			finally
			{
				// Closing in finally releases the file even when loading throws.
				bufferedReader.close();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(string filename)
		{
			Guard.RequireNotNull(filename, "filename");
			// Relative names resolve against the working directory through java.io.File.
			load(new java.io.File(filename));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileLoader(StreamLoader streamLoader)
		{
			Guard.RequireNotNull(streamLoader, "streamLoader");
			this.streamLoader = streamLoader;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(java.io.File[] files)
		{
			Guard.RequireNotNull(files, "files");
			int i = 0;
			while (true)
			{
				if (i >= files.Length)
				{
					break;
				}
				load(files[i]);
				i++;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void load(string[] filenames)
		{
			Guard.RequireNotNull(filenames, "filenames");
			int i = 0;
			while (true)
			{
				if (i >= filenames.Length)
				{
					break;
				}
				load(filenames[i]);
				i++;
			}
		}

		private StreamLoader streamLoader;
	}
}
