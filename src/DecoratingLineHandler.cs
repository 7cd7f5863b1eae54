/*
 * Line handler that passes every visited line to a wrapped handler; subclasses override Visit to
 * filter lines and call base.Visit for those they keep.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal class DecoratingLineHandler : java.lang.Object, ILineHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DecoratingLineHandler(ILineHandler decorated)
		{
			Guard.RequireNotNull(decorated, "decorated");
			this.decorated = decorated;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Visit(int lineNumber, HashingStringBuilder line)
		{
			decorated.Visit(lineNumber, line);
		}

		private ILineHandler decorated;
	}
}
