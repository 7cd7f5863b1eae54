namespace com.obnovan.simian
{
	internal sealed class SubtypeNameFilter : ListenerDecorator
	{
		public SubtypeNameFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		/// <summary>
		/// For a type name it keeps only the text from the last upper-case letter onwards, for example
		/// FilterReader becomes Reader.
		/// </summary>
		public override void Write(string name, int kind)
		{
			Guard.RequireNotNull(name, "name");
			if (kind != ICodeWriter.Type)
			{
				base.Write(name, kind);
				return;
			}

			int index = java.lang.String.instancehelper_length(name);
			// The scan stops at index 0, so a name with no upper-case letter after its first
			// character is kept whole.
			do
			{
				index--;
			}
			while (index > 0 && !java.lang.Character.isUpperCase(java.lang.String.instancehelper_charAt(name, index)));
			base.Write(java.lang.String.instancehelper_substring(name, index), kind);
		}
	}
}
