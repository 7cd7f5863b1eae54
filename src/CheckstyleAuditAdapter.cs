/*
 * Tracks duplicate-set callbacks: startSet stores the set's line count and clears the remembered
 * first block, and block then records the file name and line range of the first block it sees.
 * After recording those values block throws NoClassDefFoundError, as do the constructors,
 * startCheck, endSet and a second block call within one set; fileProcessed and endCheck do
 * nothing.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.obnovan.simian
{
	[Implements(new string[]
	{
		"com.obnovan.simian.AuditListener"
	})]
	[SourceFile(null)]
	[InnerClass(null, Modifiers.Private | Modifiers.Final)]
	internal sealed class CheckstyleAuditAdapter : java.lang.Object, AuditListener
	{
		[NameSig("L", "Lcom.obnovan.simian.SimianCheck;")]
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal object OwnerCheck;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[NameSig("N", "Lcom.puppycrawl.tools.checkstyle.api.MessageDispatcher;")]
		private object messageDispatcher;

		// Line count of the current set, boxed so that null marks that no set has started yet.
		private java.lang.Integer currentLineCount;

		// File name of the first block in the current set; null means none has been recorded since
		// the last startSet.
		private string firstFilename;

		private int firstStartLine;

		private java.lang.Integer firstEndLine;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[NameSig("<init>", "(Lcom.obnovan.simian.SimianCheck;)V")]
		private CheckstyleAuditAdapter(object owner)
			: base()
		{
			this.OwnerCheck = owner;
			throw new java.lang.NoClassDefFoundError("com.obnovan.simian.SimianCheck");
		}

		public void startCheck(Options options)
		{
			throw new java.lang.NoClassDefFoundError("com.obnovan.simian.SimianCheck");
		}

		public void fileProcessed(SourceFile sourceFile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void startSet(int lineCount)
		{
			// A new boxed value is made only when the count changes, so consecutive sets of, say,
			// 6 lines keep the same Integer.
			if (this.currentLineCount == null || this.currentLineCount.intValue() != lineCount)
			{
				this.currentLineCount = java.lang.Integer.valueOf(lineCount);
			}
			// Clearing here is what lets block tell the first block of a new set from later ones.
			this.firstFilename = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void block(Block duplicate)
		{
			Guard.RequireNotNull(duplicate, "block");
			SourceFile sourceFile = duplicate.getSourceFile();
			int startLineNumber = duplicate.getStartLineNumber();
			int endLineNumber = duplicate.getEndLineNumber();
			// A non-null name means a block was already recorded in this set.
			if (this.firstFilename != null)
			{
				throw new java.lang.NoClassDefFoundError("com.obnovan.simian.SimianCheck");
			}
			this.firstFilename = sourceFile.getFilename();
			this.firstStartLine = startLineNumber;
			this.firstEndLine = java.lang.Integer.valueOf(endLineNumber);
			throw new java.lang.NoClassDefFoundError("com.puppycrawl.tools.checkstyle.api.MessageDispatcher");
		}

		public void endSet(string text)
		{
			throw new java.lang.NoClassDefFoundError("com.obnovan.simian.SimianCheck");
		}

		public void endCheck(CheckSummary summary)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[NameSig("<init>", "(Lcom.obnovan.simian.SimianCheck;Lcom.obnovan.simian.SimianCheck$1;)V")]
		[Modifiers(Modifiers.Synthetic)]
		internal CheckstyleAuditAdapter(object owner, SimianCheckSentinel sentinel)
			: this(owner)
		{
		}
	}
}
