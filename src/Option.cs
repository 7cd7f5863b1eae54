/*
 * Defines the named options as static instances and keeps a registry of them keyed by name. Each
 * constructor call registers the new option in optionsByName, so the static constructor must
 * create the map before any option. A later option with the same name replaces the earlier entry.
 * Lookups go through valueOf and isValidOption, and getValidOptions returns every registered
 * option sorted by name through compareTo.
 */
namespace com.obnovan.simian
{
	using System;

	public sealed class Option : java.lang.Object, java.lang.Comparable
	{
		public static Option IGNORE_LITERALS;
		public static Option IGNORE_CHARACTERS;
		public static Option IGNORE_CHARACTER_CASE;
		public static Option IGNORE_STRINGS;
		public static Option IGNORE_STRING_CASE;
		public static Option IGNORE_NUMBERS;
		public static Option IGNORE_IDENTIFIERS;
		public static Option IGNORE_IDENTIFIER_CASE;
		public static Option IGNORE_VARIABLE_NAMES;
		public static Option IGNORE_SUBTYPE_NAMES;
		public static Option BALANCE_PARENTHESES;
		public static Option IGNORE_BLOCKS;
		public static Option BALANCE_SQUARE_BRACKETS;
		public static Option IGNORE_CURLY_BRACES;
		public static Option IGNORE_MODIFIERS;
		public static Option REPORT_DUPLICATE_TEXT;
		public static Option FAIL_ON_DUPLICATION;
		private string name;
		private string parameters;
		private string description;
		/// <summary>
		/// Among the options created here, only IGNORE_BLOCKS sets this to true.
		/// </summary>
		private bool multiValued;
		/// <summary>
		/// Filled only by the constructor. Keys are the exact, case-sensitive option names.
		/// </summary>
		private static java.util.Map optionsByName;

		public static Option LANGUAGE;
		public static Option DEFAULT_LANGUAGE;
		public static Option THRESHOLD;
		public static Option BALANCE_CURLY_BRACES;
		public static Option IGNORE_REGIONS;
		internal const string ValueSeparator = "=";

		/// <summary>
		/// Empty; calling it forces the static constructor to run, which creates and registers
		/// every option.
		/// </summary>
		public static void InitializeOptions()
		{
		}
		
		/// <summary>
		/// Registers this instance under its name as a side effect, so any option constructed here
		/// becomes valid and is listed. A null name, parameters or description fails its guard
		/// before anything is stored or registered.
		/// </summary>
		public Option(string name, string parameters, string description, bool multiValued)
		{
			Guard.RequireNotNull(name, "name");
			Guard.RequireNotNull(parameters, "parameters");
			Guard.RequireNotNull(description, "description");
			this.name = name;
			this.parameters = parameters;
			this.description = description;
			this.multiValued = multiValued;
			Option.optionsByName.put(name, this);
		}
		
		/// <summary>
		/// Orders by name with Java string comparison, which is case-sensitive by character code.
		/// For example, "defaultLanguage" sorts before "failOnDuplication", and an uppercase
		/// initial would sort before any lowercase one.
		/// </summary>
		public int compareTo(Option o)
		{
			Guard.RequireNotNull(o, "other");
			return java.lang.String.instancehelper_compareTo(this.name, o.name);
		}

		/// <summary>
		/// Bridges the .NET comparison interface to the object overload, which casts the argument
		/// to Option.
		/// </summary>
		int System.IComparable.CompareTo(object a)
		{
			return compareTo(a);
		}

		/// <summary>
		/// Defaults to a single-valued option.
		/// </summary>
		public Option(string name, string parameters, string description) : this(name, parameters, description, false)
		{
		}
		
		public string getName()
		{
			return this.name;
		}
		
		public string getParameters()
		{
			return this.parameters;
		}
		
		public string getDescription()
		{
			return this.description;
		}
		
		/// <summary>
		/// Throws a cast exception when other is not an Option.
		/// </summary>
		public int compareTo(object other)
		{
			return this.compareTo((Option) other);
		}
		
		public static java.util.SortedSet getValidOptions()
		{
			// Returns a new sorted set built from the registry's values, ordered by compareTo on
			// names.
			return new java.util.TreeSet(Option.optionsByName.values());
		}
		
		public static bool isValidOption(string name)
		{
			// Exact, case-sensitive match. A name never registered, null included, gives false.
			return Option.optionsByName.containsKey(name);
		}
		
		public bool isMultiValued()
		{
			return this.multiValued;
		}
		
		public static Option valueOf(object name)
		{
			// A name that is not registered yields null from the map and then fails the guard.
			Option option = (Option) Option.optionsByName.@get(name);
			Guard.RequireTrue(option != null, "invalid name");
			return option;
		}
		
		public override string toString()
		{
			return this.name;
		}

		static Option()
		{
			// Must come first, because every constructor call below writes into this map.
			Option.optionsByName = new java.util.HashMap();
			// The parameters text shows how each value is written: "[+|-]" for switches and a
			// leading "=" for options that take a value.
			Option.LANGUAGE = new Option("language", "=LANG", "Assumes ALL files are in the specified language");
			Option.DEFAULT_LANGUAGE = new Option("defaultLanguage", "=LANG", "Assumes files are in the specified language if none can be inferred");
			Option.THRESHOLD = new Option("threshold", "=COUNT", "Matches will contain at least the specified number of lines");
			Option.FAIL_ON_DUPLICATION = new Option("failOnDuplication", "[+|-|%]", "Exits with a failure return code if duplication detected");
			Option.BALANCE_CURLY_BRACES = new Option("balanceCurlyBraces", "[+|-]", "Accounts for curly braces when breaking lines");
			Option.BALANCE_PARENTHESES = new Option("balanceParentheses", "[+|-]", "Accounts for parentheses when breaking lines");
			Option.BALANCE_SQUARE_BRACKETS = new Option("balanceSquareBrackets", "[+|-]", "Accounts for square brackets when breaking lines");
			Option.IGNORE_CURLY_BRACES = new Option("ignoreCurlyBraces", "[+|-]", "Completely ignores curly braces");
			Option.IGNORE_MODIFIERS = new Option("ignoreModifiers", "[+|-]", "Ignores modifiers (public, private, static, etc.)");
			Option.IGNORE_NUMBERS = new Option("ignoreNumbers", "[+|-]", "Completely ignores numbers");
			Option.IGNORE_STRINGS = new Option("ignoreStrings", "[+|-]", "Completely ignores the contents of strings");
			Option.IGNORE_STRING_CASE = new Option("ignoreStringCase", "[+|-]", "Matches string literals irrespective of case");
			Option.IGNORE_CHARACTER_CASE = new Option("ignoreCharacterCase", "[+|-]", "Matches character literals irrespective of case");
			Option.IGNORE_SUBTYPE_NAMES = new Option("ignoreSubtypeNames", "[+|-]", "Matches on similar type names (eg. Reader and FilterReader)");
			Option.IGNORE_CHARACTERS = new Option("ignoreCharacters", "[+|-]", "Completely ignores character literals");
			Option.IGNORE_LITERALS = new Option("ignoreLiterals", "[+|-]", "Completely ignores all literals (strings, numbers and characters)");
			Option.IGNORE_REGIONS = new Option("ignoreRegions", "[+|-]", "Ignores all lines between #region/#endregion");
			Option.IGNORE_IDENTIFIER_CASE = new Option("ignoreIdentifierCase", "[+|-]", "Matches identifiers irresepctive of case");
			Option.IGNORE_VARIABLE_NAMES = new Option("ignoreVariableNames", "[+|-]", "Completely ignores variable names (fields, parameters and locals)");
			Option.IGNORE_IDENTIFIERS = new Option("ignoreIdentifiers", "[+|-]", "Completely ignores identifiers");
			// The only multi-valued option created here. Its value has the START:END form that
			// BlockMarkers.Parse accepts.
			Option.IGNORE_BLOCKS = new Option("ignoreBlocks", "=START:END", "Ignores all lines between START/END", true);
			Option.REPORT_DUPLICATE_TEXT = new Option("reportDuplicateText", "[+|-]", "Prints the duplicate text in reports");
		}
	}
}
