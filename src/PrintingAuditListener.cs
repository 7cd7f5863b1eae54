/*
 * Base for audit listeners that print text: subclasses supply the event handlers and write through
 * WriteLine and Write. The default endCheck closes the stream, so later writes cannot reach it.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal abstract class PrintingAuditListener : java.lang.Object, AuditListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal PrintingAuditListener(java.io.OutputStream stream)
		{
			Guard.RequireNotNull(stream, "out");
			// An existing PrintStream is used as is and any other stream is wrapped; closing the
			// PrintStream also closes the stream beneath it.
			output = !(stream is java.io.PrintStream) ? new java.io.PrintStream(stream) : (java.io.PrintStream)stream;
		}

		public abstract void startCheck(Options options);

		public abstract void fileProcessed(SourceFile sourceFile);

		public abstract void startSet(int blockLineCount);

		public abstract void block(Block block);

		public abstract void endSet(string text);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void endCheck(CheckSummary summary)
		{
			output.close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void WriteLine(string message)
		{
			Guard.RequireNotNull(message, "message");
			output.println(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void Write(string message)
		{
			Guard.RequireNotNull(message, "message");
			output.print(message);
		}

		private java.io.PrintStream output;
	}
}
