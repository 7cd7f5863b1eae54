/*
 * Runs two C files that share one block through the listener of each report format, then checks
 * the text each one writes. Report fixes the options for most tests, so that failOnDuplication
 * shows in the option list and the duplicate text can be turned on. The later tests set up their
 * own names, options and listeners to test escaping, unreadable files and the Ant formatter
 * element.
 */
using System.Linq;
using System.Xml.Linq;
using com.obnovan.simian;
using Xunit;

namespace Analyser.Tests
{
	/// <summary>Each format, through the listener that the program creates for it.</summary>
	public class ReportTests : System.IDisposable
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
		/// Setting failOnDuplication puts it in the listed options. The threshold stays at its
		/// default, reported as 6.
		/// </summary>
		private string Report(string format, bool duplicateText = false)
		{
			(string a, string b) = workspace.SharedCFiles();
			Options options = new Options();
			options.setOption(Option.FAIL_ON_DUPLICATION, true);
			options.setOption(Option.REPORT_DUPLICATE_TEXT, duplicateText);
			return Workspace.Check(options, format, a, b);
		}

		[Fact]
		public void PlainListsTheOptionsTheSetAndTheTotals()
		{
			string a = workspace.Root + "/a.c";
			string b = workspace.Root + "/b.c";

			Assert.Matches("^\\{failOnDuplication=true, ignoreCharacterCase=true, ignoreCurlyBraces=true, ignoreIdentifierCase=true, ignoreModifiers=true, ignoreStringCase=true, threshold=6\\}\n"
				+ "Found 10 duplicate lines in the following files:\n( Between lines 4 and 15 in " + a + "\n| Between lines 3 and 14 in " + b + "\n){2}"
				+ "Found 20 duplicate lines in 2 blocks in 2 files\nProcessed a total of 25 significant \\(35 raw\\) lines in 2 files\nProcessing time: \\d+\\.\\d{3}sec\n$", Report("plain"));
		}

		[Fact]
		public void XmlIsWellFormedWithTheCheckTheSetAndTheSummary()
		{
			XElement root = XDocument.Parse(Report("xml")).Root;

			Assert.Equal("simian", root.Name.LocalName);
			XElement check = root.Element("check");
			Assert.Equal("6", (string)check.Attribute("threshold"));
			XElement set = check.Element("set");
			Assert.Equal("10", (string)set.Attribute("lineCount"));
			// The order of the blocks is not fixed, so the ranges are sorted before they are
			// compared.
			Assert.Equal(new[] { "3-14", "4-15" }, set.Elements("block").Select(block => block.Attribute("startLineNumber").Value + "-" + block.Attribute("endLineNumber").Value).OrderBy(range => range));
			Assert.Equal("20", (string)check.Element("summary").Attribute("duplicateLineCount"));
			Assert.Equal("25", (string)check.Element("summary").Attribute("totalSignificantLineCount"));
		}

		[Fact]
		public void YamlNestsTheSetUnderTheCheck()
		{
			string report = Report("yaml");

			Assert.StartsWith("---\nsimian:\n  version: \"2.3.33\"\n  checks:\n    - failOnDuplication: true\n      ignoreCharacterCase: true\n", report);
			Assert.Contains("      threshold: 6\n      sets:\n        - lineCount: 10\n          blocks:\n            - sourceFile: \"", report);
			Assert.Contains("\n              startLineNumber: 4\n              endLineNumber: 15\n", report);
			Assert.Contains("      summary:\n        duplicateFileCount: 2\n        duplicateLineCount: 20\n", report);
		}

		[Fact]
		public void VisualStudioAndEmacsWriteOneLineABlock()
		{
			string a = workspace.Root + "/a.c";

			// Each block is written on one line: Visual Studio puts the start line in parentheses
			// with a warning code, and Emacs puts it between colons.
			Assert.Contains("\n" + a + "(4): warning DUP0001: Between lines 4 and 15\n", Report("vs"));
			Assert.Contains("\n" + a + ":4: Between lines 4 and 15\n", Report("emacs"));
		}

		[Fact]
		public void DuplicateTextIsTheFirstBlocksLinesAsTheyStand()
		{
			string[] lines = System.IO.File.ReadAllLines(workspace.SharedCFiles().A);
			string text = string.Join("\n", lines.Skip(3).Take(12));

			// The part after the first copy of the text must reach "Processed", so the text is
			// written once, before the totals.
			Assert.Contains("\nProcessed", Report("plain", true).Split(text + "\n")[1]);
			Assert.Contains("<text>\n<![CDATA[" + text + "]]>\n            </text>\n        </set>", Report("xml", true));
			// YAML writes the text as one quoted scalar, with each newline as \n and each quote
			// escaped.
			Assert.Contains("          text: \"int total(int n) {\\n    int sum = 0;\\n", Report("yaml", true));
			Assert.Contains("    printf(\\\"%d\\\", sum);\\n    return sum;\"\n", Report("yaml", true));
		}

		[Fact]
		public void XmlAndYamlKeepEveryCharacterOfTheNamesTheOptionsAndTheText()
		{
			// The block holds brackets, quotes and backslashes, and the file names add a quote, a
			// backslash, '&', '<' and '>'. Each must survive the XML and YAML writers.
			string text = "int f(int a[][2]) {\n    int x = a[b[0]][1];\n    char *s = \"a\\\\b\";\n    return x;";
			string a = workspace.Write("a\"q.c", text + "\n}\n");
			string b = workspace.Write("b\\s&<d>.c", text + "\n}\n");
			Options options = new Options();
			options.setThreshold(3);
			options.setOption(Option.REPORT_DUPLICATE_TEXT, true);
			options.setOption(Option.IGNORE_BLOCKS, BlockMarkers.Parse("<%:\"&"));

			XElement check = XDocument.Parse(Workspace.Check(options, "xml", a, b)).Root.Element("check");
			Assert.Equal("[<%:\"&]", (string)check.Attribute("ignoreBlocks"));
			Assert.Equal(new[] { a, b }, check.Element("set").Elements("block").Select(block => block.Attribute("sourceFile").Value).OrderBy(name => name));
			// The text element has whitespace around its content, so it is trimmed before
			// comparing.
			Assert.Equal(text, check.Element("set").Element("text").Value.Trim());

			string yaml = Workspace.Check(options, "yaml", a, b);
			Assert.Contains("- sourceFile: \"" + a.Replace("\"", "\\\"") + "\"\n", yaml);
			Assert.Contains("- sourceFile: \"" + b.Replace("\\", "\\\\") + "\"\n", yaml);
			// The file holds two backslashes between a and b, and YAML doubles each of them.
			Assert.Contains("text: \"int f(int a[][2]) {\\n    int x = a[b[0]][1];\\n    char *s = \\\"a\\\\\\\\b\\\";\\n    return x;\"\n", yaml);
		}

		[Fact]
		public void AnUnreadableFileFailsTheDuplicateText()
		{
			(string a, string b) = workspace.SharedCFiles();
			Options options = new Options();
			options.setOption(Option.REPORT_DUPLICATE_TEXT, true);
			Checker checker = new Checker(FormatterFactory.CreateListener("plain", new MemoryOutput(), false), options);
			new FileLoader(new StreamLoader(checker)).load(new[] { a, b });
			// The files are loaded first and deleted before check runs, so the duplicate text
			// cannot be read when it is needed.
			System.IO.File.Delete(a);
			System.IO.File.Delete(b);

			Assert.Throws<java.lang.IllegalStateException>(() => checker.check());
		}

		[Fact]
		public void TheAntFormatterElementWritesItsTypeToItsFile()
		{
			(string a, string b) = workspace.SharedCFiles();
			string path = workspace.Root + "/out.yaml";
			SimianAntTask formatter = new SimianAntTask();
			// The type is accepted in any case.
			formatter.setType("YAML");
			formatter.setToFile(new java.io.File(path));
			Checker checker = new Checker(formatter.createAuditListener(null), new Options());
			new FileLoader(new StreamLoader(checker)).load(new[] { a, b });
			checker.check();

			string report = System.IO.File.ReadAllText(path);
			Assert.StartsWith("---\n# Similarity Analyser 2.3.33", report);
			Assert.Contains("        - lineCount: 10\n", report);
			// The listener is a CheckSummary, and the report ends with the same processing time it
			// holds.
			Assert.EndsWith("        processingTime: " + ((CheckSummary)checker.getListener()).getProcessingTime() + "\n", report);
			// An unsupported type fails as soon as it is set.
			Assert.Throws<java.lang.NoClassDefFoundError>(() => formatter.setType("html"));
		}
	}
}
