/*
 * An abstract file filter that holds a glob pattern and lends subclasses its base directory, its
 * matching and its text form. Each subclass decides acceptance in accept().
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.obnovan.simian
{
	internal abstract class GlobFileFilter : java.lang.Object, java.io.FileFilter
	{
		private readonly GlobPattern glob_;

		[HideFromReflection]
		public abstract bool accept(java.io.File file);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobFileFilter(GlobPattern glob)
		{
			Guard.RequireNotNull(glob, "glob");
			glob_ = glob;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.io.File BaseDirectory()
		{
			return glob_.BaseDirectory();
		}

		/// <summary>
		/// Matching is left to the pattern, so when the glob contains '**' any directory matches
		/// even if its path does not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool Matches(string path, bool isDir)
		{
			return glob_.Matches(path, isDir);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return glob_.toString();
		}
	}
}
