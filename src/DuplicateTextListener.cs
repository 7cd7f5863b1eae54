namespace com.obnovan.simian
{
	/// <summary>
	/// Remembers the first block of each set and, when the set ends, hands on the text of that
	/// block's lines as they stand in its file.
	/// </summary>
	internal sealed class DuplicateTextListener : DecoratorAuditListener
	{
		private Block firstBlock_;

		public DuplicateTextListener(AuditListener listener) : base(listener)
		{
		}

		public override void startSet(int lineCount)
		{
			firstBlock_ = null;
			base.startSet(lineCount);
		}

		public override void block(Block block)
		{
			if (firstBlock_ == null)
			{
				firstBlock_ = block;
			}
			base.block(block);
		}

		public override void endSet(string text)
		{
			base.endSet(firstBlock_ != null ? ReadText(firstBlock_) : text);
		}

		private static string ReadText(Block block)
		{
			java.lang.StringBuilder text = new java.lang.StringBuilder();
			try
			{
				java.io.LineNumberReader reader = new java.io.LineNumberReader(new java.io.FileReader(block.getSourceFile().getFilename()));
				try
				{
					string line;
					while ((line = reader.readLine()) != null && reader.getLineNumber() <= block.getEndLineNumber())
					{
						if (reader.getLineNumber() > block.getStartLineNumber())
						{
							text.append('\n');
						}
						if (reader.getLineNumber() >= block.getStartLineNumber())
						{
							text.append(line);
						}
					}
				}
				finally
				{
					reader.close();
				}
			}
			catch (java.io.IOException ex)
			{
				Guard.FailWithCause(ex);
			}
			return text.toString();
		}
	}
}
