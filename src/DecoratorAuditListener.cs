/*
 * Forwards every audit callback unchanged to a wrapped listener. Its virtual methods let a
 * subclass override chosen events and pass the rest through by calling the base method.
 */
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	public class DecoratorAuditListener : java.lang.Object, AuditListener
	{
		private readonly AuditListener listener_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startCheck(Options options)
		{
			listener_.startCheck(options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DecoratorAuditListener(AuditListener listener)
		{
			// The null check is needed because every callback dereferences the wrapped listener
			// without testing it.
			Guard.RequireNotNull(listener, "listener");
			listener_ = listener;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void fileProcessed(SourceFile sourceFile)
		{
			listener_.fileProcessed(sourceFile);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startSet(int lineCount)
		{
			listener_.startSet(lineCount);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void block(Block block)
		{
			listener_.block(block);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void endSet(string text)
		{
			listener_.endSet(text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void endCheck(CheckSummary summary)
		{
			listener_.endCheck(summary);
		}
	}
}
