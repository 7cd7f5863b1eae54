/*
 * Fans each audit event out to every listener in a list, in list order, so one check can feed
 * several reports. Each method makes the same call with the same argument on each listener in
 * turn. An exception from one listener stops the event before it reaches the listeners after it.
 */
namespace com.obnovan.simian
{
	/// <summary>
	/// Sends each event to each listener of a list, in the list's order.
	/// </summary>
	internal sealed class CompositeAuditListener : java.lang.Object, AuditListener
	{
		private readonly java.util.List listeners_;

		public CompositeAuditListener(java.util.List listeners)
		{
			Guard.RequireNotNull(listeners, "listeners");
			// The list is kept, not copied, so later changes to it affect which listeners receive
			// events.
			listeners_ = listeners;
		}

		private AuditListener Get(int index)
		{
			return (AuditListener)listeners_.get(index);
		}

		public void startCheck(Options options)
		{
			for (int i = 0; i < listeners_.size(); i++)
			{
				Get(i).startCheck(options);
			}
		}

		public void fileProcessed(SourceFile sourceFile)
		{
			for (int i = 0; i < listeners_.size(); i++)
			{
				Get(i).fileProcessed(sourceFile);
			}
		}

		public void startSet(int lineCount)
		{
			for (int i = 0; i < listeners_.size(); i++)
			{
				Get(i).startSet(lineCount);
			}
		}

		public void block(Block block)
		{
			for (int i = 0; i < listeners_.size(); i++)
			{
				Get(i).block(block);
			}
		}

		public void endSet(string text)
		{
			for (int i = 0; i < listeners_.size(); i++)
			{
				Get(i).endSet(text);
			}
		}

		public void endCheck(CheckSummary summary)
		{
			for (int i = 0; i < listeners_.size(); i++)
			{
				Get(i).endCheck(summary);
			}
		}
	}
}
