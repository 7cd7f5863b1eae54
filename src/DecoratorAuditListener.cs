using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	/// <summary>
	/// Forwards every audit event unchanged to the wrapped listener. Subclasses override only the
	/// events they need to observe, and should call the base method so the chain stays intact.
	/// </summary>
	public class DecoratorAuditListener : java.lang.Object, AuditListener
	{
		private readonly AuditListener listener_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void startCheck(Options o)
		{
			listener_.startCheck(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DecoratorAuditListener(AuditListener listener)
		{
			Guard.RequireNotNull(listener, "listener");
			listener_ = listener;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void fileProcessed(SourceFile sf)
		{
			listener_.fileProcessed(sf);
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
		public virtual void endSet(string str)
		{
			listener_.endSet(str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void endCheck(CheckSummary cs)
		{
			listener_.endCheck(cs);
		}
	}
}
