namespace com.obnovan.simian
{
	/// <summary>
	/// A source language and the parser factory that reads it. Its names double as the file
	/// extensions that select it, and lookup ignores case.
	/// </summary>
	public sealed class Language : java.lang.Object
	{
		public static Language C;
		public static Language RUBY;
		public static Language VB;
		public static Language COBOL;
		public static Language ASM;
		public static Language SQL;

		/// <summary>
		/// Plain text, for files that no name fits; no name selects it.
		/// </summary>
		public static Language DEFAULT;

		private static java.util.Map languagesByName;

		private readonly string name;

		private readonly IParserFactory parserFactory;

		private Language(string name, IParserFactory parserFactory, params string[] names)
		{
			this.name = name;
			this.parserFactory = parserFactory;
			foreach (string key in names)
			{
				Language.languagesByName.put(key, this);
			}
		}

		public static bool isValidLanguage(string name)
		{
			return Language.languagesByName.containsKey(java.lang.String.instancehelper_toLowerCase(name));
		}

		/// <summary>
		/// Fails through Guard on an unknown name rather than returning null.
		/// </summary>
		public static Language valueOf(string name)
		{
			Language language = (Language)Language.languagesByName.get(java.lang.String.instancehelper_toLowerCase(name));
			Guard.RequireTrue(language != null, "invalid name");
			return language;
		}

		public IParserFactory GetParserFactory()
		{
			return this.parserFactory;
		}

		public override string toString()
		{
			return this.name;
		}

		static Language()
		{
			// Must run before any Language is constructed, because each constructor registers its
			// names in this map.
			Language.languagesByName = new java.util.HashMap();
			Language.C = new Language("C", new CLikeFilterFactory(), "c", "h", "m");
			Language.RUBY = new Language("RUBY", new RubySourceFilter(), "rb", "ruby");
			Language.VB = new Language("VB", new VisualBasicSourceFilter(), "vb", "bas", "cls", "frm");
			Language.COBOL = new Language("COBOL", new CobolParserFactory(), "cobol", "cbl", "cob");
			Language.ASM = new Language("ASM", new DefaultSourceFilterFactory(), "asm");
			Language.SQL = new Language("SQL", new DefaultParserFactory2(), "sql");
			Language.DEFAULT = new Language("DEFAULT", new DefaultParserFactory());
		}
	}
}
