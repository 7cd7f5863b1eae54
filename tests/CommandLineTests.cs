/*
 * Runs the program as a user would, through Workspace.Run, and checks the exit code and the
 * printed text. The tests cover the usage text, bad options, thresholds, globs and excludes,
 * languages, config files and report files. The expected codes are 255 for usage and errors, 1
 * when duplication fails the check, and 0 when the check passes or failOnDuplication is off. xUnit
 * makes a new instance for each test and disposes its Workspace afterwards.
 */
using System.IO;
using com.obnovan.simian;
using Xunit;

namespace Analyser.Tests
{
	/// <summary>The program started as a user starts it.</summary>
	public class CommandLineTests : System.IDisposable
	{
		private readonly Workspace workspace = new Workspace();

		public void Dispose()
		{
			workspace.Dispose();
		}

		[Fact]
		public void NoArgumentsPrintsTheBannerAndTheUsage()
		{
			(int code, string output) = workspace.Run();

			Assert.Equal(255, code);
			Assert.StartsWith(Version.BANNER + "\nUsage: [options] [files]\n", output);
			Assert.Contains("    -threshold=COUNT             Matches will contain at least the specified number of lines\n", output);
		}

		[Theory]
		[InlineData("-threshold=1", "Error: Threshold can't be less that 2")]
		[InlineData("-threshold=x", "Error: Missing/invalid threshold")]
		[InlineData("-formatter=foo", "Error: Missing/invalid formatter type")]
		[InlineData("-bogus", "Error: Invalid option : 'bogus'")]
		[InlineData("-ignoreBogus", "Error: Invalid option : 'ignoreBogus'")]
		[InlineData("-language=klingon", "Error: Invalid language : 'klingon'")]
		[InlineData("-ignoreBlocks=:end", "Error: invalid block markers")]
		public void AnInvalidOptionPrintsTheErrorAndTheUsage(string option, string error)
		{
			(int code, string output) = workspace.Run(option, "a.c");

			Assert.Equal(255, code);
			Assert.Contains(error + "\nUsage: [options] [files]\n", output);
		}

		[Fact]
		public void DuplicationFailsTheCheckAndAHigherThresholdPassesIt()
		{
			workspace.SharedCFiles();

			(int code, string output) = workspace.Run("-threshold=6", "a.c", "b.c", "a.c");
			// Exit code 1 because duplication was found and failOnDuplication is on by default, as
			// the echoed options in the report test show.
			Assert.Equal(1, code);
			Assert.Contains("Found 10 duplicate lines in the following files:\n", output);
			Assert.Contains("Found 20 duplicate lines in 2 blocks in 2 files\n", output);
			Assert.Contains("Processed a total of 25 significant (35 raw) lines in 2 files\n", output);

			(code, output) = workspace.Run("-threshold=11", "a.c", "b.c");
			Assert.Equal(0, code);
			Assert.Contains("Found 0 duplicate lines in 0 blocks in 0 files\n", output);

			(code, _) = workspace.Run("-failOnDuplication-", "a.c", "b.c");
			Assert.Equal(0, code);
		}

		[Fact]
		public void AGlobFindsFilesInSubfoldersAndExcludesLeaveFilesOut()
		{
			(string a, string b) = workspace.SharedCFiles();
			// Write with empty text gives each target path, and Move with overwrite true puts the
			// shared files there, with b.c one folder deeper than a.c.
			File.Move(a, workspace.Write("src/one/a.c", ""), true);
			File.Move(b, workspace.Write("src/one/two/b.c", ""), true);
			workspace.Write("src/one/skip.c", File.ReadAllText(Path.Combine(workspace.Root, "src/one/a.c")));
			workspace.Write("src/notes.txt", "not C\n");

			(_, string output) = workspace.Run("src/**/*.c");
			// '**' reaches both folders, so a.c, skip.c and b.c make 3 files, while notes.txt
			// fails '*.c'.
			Assert.Contains("in 3 files\nProcessing time", output);
			Assert.Contains(" Between lines 3 and 14 in " + Path.Combine(workspace.Root, "src/one/two/b.c") + "\n", output);

			(_, output) = workspace.Run("-includes=src/**/*.c", "-excludes=src/**/skip*.c");
			Assert.Contains("in 2 files\nProcessing time", output);
			Assert.DoesNotContain("skip.c", output);

			(_, output) = workspace.Run("src/one/*.c");
			// A single '*' stays in src/one, so b.c in src/one/two is left out and only a.c and
			// skip.c count.
			Assert.Contains("in 2 files\nProcessing time", output);
		}

		[Fact]
		public void TheLanguageOptionsChooseTheParser()
		{
			string vb = "Public Class Shape\n  Public Function Area(ByVal w As Integer) As Integer\n    Dim a As Integer = w * w\n    Return a\n  End Function\nEnd Class\n";
			workspace.Write("a.txt", vb);
			workspace.Write("b.txt", vb.Replace("Public", "Private").Replace("Return a", "Return a ' the area"));
			string ruby = "require 'set'\ndef area(w)\n  a = w * w\n  a\nend\n";
			workspace.Write("a.script", ruby);
			workspace.Write("b.script", ruby.Replace("require 'set'", "require 'json'") + "# done\n");
			workspace.Write("a.c", "int x;\n");

			(_, string output) = workspace.Run("-language=vb", "-threshold=4", "a.txt", "b.txt");
			Assert.Contains("language=VB, threshold=4}\n", output);
			Assert.Contains("Found 4 duplicate lines", output);
			(_, output) = workspace.Run("-threshold=4", "a.txt", "b.txt");
			Assert.Contains("Found 0 duplicate lines", output);

			(_, output) = workspace.Run("-defaultLanguage=Ruby", "-threshold=3", "a.script", "b.script", "a.c");
			Assert.Contains("{defaultLanguage=RUBY, ", output);
			Assert.Contains("Found 3 duplicate lines", output);
			Assert.Contains("Processed a total of 7 significant (15 raw) lines in 3 files", output);
		}

		[Fact]
		public void AConfigFileGivesOneArgumentALine()
		{
			workspace.SharedCFiles();
			// The surrounding spaces and the empty line are dropped, so the file acts as the
			// arguments -threshold=11, -formatter=emacs, a.c and b.c.
			workspace.Write("options.txt", "  -threshold=11  \n\n-formatter=emacs\na.c\nb.c\n");

			(int code, string output) = workspace.Run("-config=options.txt");
			Assert.Equal(0, code);
			Assert.Contains("threshold=11}\n", output);
			Assert.Contains("in 2 files\n", output);

			(code, output) = workspace.Run("-config=missing.txt");
			Assert.Equal(255, code);
			Assert.Contains("Error: missing.txt (No such file or directory)\n", output);
		}

		[Fact]
		public void AReportFileTakesTheReportAndTheBanner()
		{
			workspace.SharedCFiles();

			(int code, string output) = workspace.Run("-formatter=xml:out.xml", "-formatter=vs", "a.c", "b.c");
			Assert.Equal(1, code);
			string xml = File.ReadAllText(Path.Combine(workspace.Root, "out.xml"));
			Assert.Contains("<!--\n" + "Similarity Analyser 2.3.33", xml);
			Assert.EndsWith("</simian>\n", xml);
			Assert.StartsWith(Version.BANNER + "\n{failOnDuplication=true", output);
			Assert.Contains("(4): warning DUP0001: Between lines 4 and 15\n", output);
			Assert.DoesNotContain("<set", output);

			(code, output) = workspace.Run("-formatter=plain:/no/such/dir/x.txt", "a.c");
			Assert.Equal(255, code);
			Assert.EndsWith("Error: /no/such/dir/x.txt (No such file or directory)\n", output);
		}
	}
}
