// Stand-in for the Java class library (java.text): the character iterator that the analyser's
// files call, walking a .NET string.
namespace java.text
{
	public interface CharacterIterator
	{
		char first();

		char last();

		char current();

		char next();

		char previous();

		int getIndex();
	}

	/// <summary>Gives '\uffff' (DONE) past either end of the text.</summary>
	public sealed class StringCharacterIterator : java.lang.Object, CharacterIterator
	{
		private const char DONE = '\uffff';

		private readonly string text;

		private int index;

		public StringCharacterIterator(string text)
		{
			this.text = text;
		}

		public char first()
		{
			index = 0;
			return current();
		}

		public char last()
		{
			index = text.Length > 0 ? text.Length - 1 : 0;
			return current();
		}

		public char current()
		{
			return index < text.Length ? text[index] : DONE;
		}

		public char next()
		{
			if (index < text.Length - 1)
			{
				index++;
				return text[index];
			}
			index = text.Length;
			return DONE;
		}

		public char previous()
		{
			if (index == 0)
			{
				return DONE;
			}
			index--;
			return text[index];
		}

		public int getIndex()
		{
			return index;
		}
	}
}
