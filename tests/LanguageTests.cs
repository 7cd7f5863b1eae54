/*
 * Checks how each language's rules decide which lines count as duplicates. The theory runs pairs
 * of small files through the full check and reads the totals from the plain report, while the
 * facts feed text straight to one reader or parser and compare each normalised line it passes on.
 * The remaining tests cover folder globs, language lookup and the curly-brace option.
 */
using System.Collections.Generic;
using com.obnovan.simian;
using Xunit;

namespace Analyser.Tests
{
	/// <summary>Each language's rules, and the parsing that they rest on.</summary>
	public class LanguageTests : System.IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own temporary folder,
		/// and Dispose deletes it.
		/// </summary>
		private readonly Workspace workspace = new Workspace();

		public void Dispose()
		{
			workspace.Dispose();
		}

		/// <summary>
		/// Pads the text to 66 characters so that, with a six-character sequence, the
		/// identification starts at column 73.
		/// </summary>
		private static string Cobol(string sequence, string text, string identification)
		{
			return sequence + text.PadRight(66) + identification + "\n";
		}

		/// <summary>
		/// Each row expects `lines` duplicate lines in each of the two files. For example, the two
		/// VB rows differ only in ignoreRegions: with it set, the region lines are skipped and 3
		/// lines match; without it, nothing matches.
		/// </summary>
		[Theory]
		[InlineData("c", "#include <a.h>\nstatic int f(int x) {\n  /* note */ return x; // end\n}\nint g;\n", "#include <b.h>\n#include <c.h>\nint f(int x)\n{\n  return x;\n}\nint g;\n", false, 3)]
		[InlineData("rb", "require 'x'\n# comment\ndef f(a)\n  a + 1\nend\n", "=begin\ndocs\n=end\ndef f(a) # c\n  a + 1\nend\n", false, 2)]
		[InlineData("vb", "Sub Go()\n  x = 1 ' set\n  y = 2\nEnd Sub\n", "Sub Go()\n#Region \"r\"\n  z = 3\n#End Region\n  x = 1\n  y = 2\nEnd Sub\n", true, 3)]
		[InlineData("vb", "Sub Go()\n  x = 1 ' set\n  y = 2\nEnd Sub\n", "Sub Go()\n#Region \"r\"\n  z = 3\n#End Region\n  x = 1\n  y = 2\nEnd Sub\n", false, 0)]
		[InlineData("asm", "FIRST    LA    R1,DATA       load\n         L     R3,0(R1)\n         BR    R14\n", "OTHER    LA    R1,DATA       remark here\n         L     R3,0(R1)      \n         BR    R14   back\n", false, 3)]
		[InlineData("sql", "-- c\nSELECT a\nFROM t\nWHERE a = 1;\n", "select A -- x\nfrom T\nwhere A = 1\n", false, 3)]
		[InlineData("txt", "Hello, World!\nThe quick fox.\nJumps over\n", "hello world\nthe QUICK fox\njumps over!\n", false, 3)]
		public void EachLanguageFindsTheDuplicateItsRulesImply(string extension, string a, string b, bool ignoreRegions, int lines)
		{
			Options options = new Options();
			options.setOption(Option.IGNORE_REGIONS, ignoreRegions);
			// A threshold of 0 is never set: a row that expects no duplicate still checks at 3
			// lines.
			options.setThreshold(lines > 0 ? lines : 3);

			string report = Workspace.Check(options, "plain", workspace.Write("a." + extension, a), workspace.Write("b." + extension, b));

			// For lines = 3 this expects "Found 6 duplicate lines in 2 blocks"; for lines = 0 it
			// expects "Found 0 duplicate lines in 0 blocks".
			Assert.Contains("Found " + lines * 2 + " duplicate lines in " + (lines > 0 ? 2 : 0) + " blocks", report);
		}

		[Fact]
		public void CobolDropsCommentLinesSequenceNumbersAndIdentification()
		{
			// The two files differ only in sequence numbers, identification, and a '*' or '/'
			// comment line, so all three must be ignored for the 6 lines to match.
			string a = Cobol("000100", " MOVE A TO B.", "PROGA") + Cobol("000200", "* A COMMENT", "") + Cobol("000300", " ADD 1 TO C.", "PROGA") + Cobol("000400", " DISPLAY C.", "PROGA");
			string b = Cobol("009900", " MOVE A TO B.", "PROGB") + Cobol("009910", "/ NEW PAGE", "") + Cobol("009920", " ADD 1 TO C.", "PROGB") + Cobol("009930", " DISPLAY C.", "PROGB");
			Options options = new Options();
			options.setThreshold(3);

			Assert.Contains("Found 6 duplicate lines in 2 blocks", Workspace.Check(options, "plain", workspace.Write("a.cbl", a), workspace.Write("b.cob", b)));

			// The extra lines test the edges: a line with only a sequence number, and a line whose
			// text runs past column 72.
			CobolLineReader reader = new CobolLineReader(new TextInput(a + "000500\n000600 " + new string('X', 70) + "\n"));
			List<string> lines = new List<string>();
			string line;
			while ((line = reader.readLine()) != null)
			{
				// The reader's line number still counts the comment line it skipped, so the
				// numbers go 1, 3, 4.
				lines.Add(reader.getLineNumber() + ":" + line);
			}
			// The text area is columns 8 to 72, so 65 of the 70 Xs are kept and the line with only
			// a sequence number gives an empty line.
			Assert.Equal(new[] { "1:MOVE A TO B.", "3:ADD 1 TO C.", "4:DISPLAY C.", "5:", "6:" + new string('X', 65) }, lines);
		}

		[Fact]
		public void RubyWordsKeepTheirSigilsAndHashStartsAComment()
		{
			LineRecorder recorder = new LineRecorder();
			// The '@' and '$' stay part of the words and "# note" is dropped, but this parser
			// passes "=begin" through as ordinary text.
			new PropertiesParser(new TextCollector(recorder)).parse(new TextInput("@a = $b # note\nx.y/z\n=begin\nn = 1.5\n"));

			Assert.Equal(new[] { "1:@a = $b", "2:x.y/z", "3:=begin", "4:n = 1.5" }, recorder.Lines);
		}

		[Fact]
		public void AssemblerLinesDropTheLabelAndRemarkAndJoinContinuations()
		{
			// The statement is padded to 71 columns so that 'X' lands in column 72, which marks a
			// continuation. The next line carries on at column 16.
			string continued = "         mvc   A,B".PadRight(71) + "X\n" + new string(' ', 15) + "C\n";
			LineRecorder recorder = new LineRecorder();

			int count = new WordTokenParser(new TextCollector(recorder)).parse(new TextInput("LABEL    LA    R1,DATA(R2)   load address\n" + continued + "* a comment\n         BR    R14\n"));

			Assert.Equal(new[] { "1:LA R1,DATA(R2)", "2:MVC A,BC", "5:BR R14" }, recorder.Lines);
			// The count is of raw lines, continuation and comment lines included.
			Assert.Equal(5, count);
		}

		[Fact]
		public void TheTokenizerSkipsCommentsAndReadsNumbersAndQuotes()
		{
			LineRecorder recorder = new LineRecorder();

			int count = new ExtendedIdentifierParser(new TextCollector(recorder)).parse(new TextInput("x = -3.25 + 100 - y; // note\n/* block\n comment */ s = \"a\\\"b\\101\";\nc = 'Q'"));

			Assert.Equal(new[] { "1:x=-3.25+100.0-y", "2:s=\"a\"bA\"", "4:c='Q'" }, recorder.Lines);
			Assert.Equal(4, count);
		}

		[Fact]
		public void GlobsMatchWithinOrAcrossFolders()
		{
			// The base directory is the path before the first segment with a wildcard. Matching
			// ignores case and accepts backslashes.
			GlobPattern recursive = new GlobPattern("/base/src/**/*.c");
			Assert.Equal("/base/src", recursive.BaseDirectory().getPath());
			Assert.True(recursive.Matches("/base/src/a/b/X.C", false));
			Assert.True(recursive.Matches("\\base\\src\\a\\x.c", false));
			Assert.False(recursive.Matches("/base/src/a/x.h", false));
			// Passing true tests a directory: under "**", any subfolder of the base is a match.
			Assert.True(recursive.Matches("/base/src/a", true));

			// The '+' and the parentheses are literal, and '?' stands for exactly one character.
			GlobPattern flat = new GlobPattern("/base/a+b(?).*");
			Assert.Equal("/base", flat.BaseDirectory().getPath());
			Assert.True(flat.Matches("/base/a+b(1).txt", false));
			Assert.False(flat.Matches("/base/a+b(12).txt", false));
			// A single '*' does not cross a '/', and without "**" no subfolder is matched.
			Assert.False(flat.Matches("/base/a+b(1).d/x", false));
			Assert.False(flat.Matches("/base/sub", true));
		}

		[Fact]
		public void LanguagesAreFoundByNameOrExtensionIgnoringCase()
		{
			Assert.Same(Language.VB, Language.valueOf("FRM"));
			Assert.Equal("COBOL", Language.valueOf("cbl").toString());
			Assert.False(Language.isValidLanguage("default"));
			// "txt" is not a language here, although the theory still checks .txt files.
			Assert.Throws<java.lang.IllegalStateException>(() => Language.valueOf("txt"));
		}

		[Fact]
		public void BalancedCurlyBracesJoinABlockBrokenAcrossLines()
		{
			// The functions in b are the same statements as in a, but with braces and statements
			// joined onto fewer lines.
			string a = workspace.Write("a.c", "int f(int a) {\n  a = a + 1;\n  return a;\n}\nint g(int b) {\n  b = b * 2;\n  return b;\n}\n");
			string b = workspace.Write("b.c", "int f(int a) { a = a + 1;\n  return a; }\nint g(int b) { b = b * 2; return b;\n}\n");
			Options options = new Options();
			options.setThreshold(2);

			Assert.Contains("Found 0 duplicate lines", Workspace.Check(options, "plain", a, b));
			options.setOption(Option.BALANCE_CURLY_BRACES, true);
			// Only with brace balancing are the lines of b joined into blocks that match a.
			Assert.Contains("Found 2 duplicate lines in the following files:\n", Workspace.Check(options, "plain", a, b));
		}
	}
}
