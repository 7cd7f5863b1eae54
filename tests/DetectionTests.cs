/*
 * Drives the detection engine in two ways. One test builds a Checker from a listener and Options,
 * feeds it files through a FileLoader over a StreamLoader, and reads the pass or fail result from
 * check(). The other tests check with a threshold and the plain formatter through Workspace.Check
 * and read the report text, or test RingBuffer, ElementStore and ElementCursor on their own.
 */
using com.obnovan.simian;
using Xunit;

namespace Analyser.Tests
{
	/// <summary>The detection engine, through Checker and FileLoader as the program joins them.</summary>
	public class DetectionTests : System.IDisposable
	{
		private readonly Workspace workspace = new Workspace();

		public void Dispose()
		{
			workspace.Dispose();
		}

		private static Options Threshold(int threshold)
		{
			Options options = new Options();
			options.setThreshold(threshold);
			return options;
		}

		[Fact]
		public void SharedLinesInTwoFilesMakeOneSet()
		{
			(string a, string b) = workspace.SharedCFiles();

			string report = Workspace.Check(Threshold(6), "plain", a, b, a);

			Assert.Equal(1, report.Split("duplicate lines in the following files").Length - 1);
			Assert.Contains("Found 10 duplicate lines in the following files:\n", report);
			Assert.Contains(" Between lines 4 and 15 in " + a + "\n", report);
			Assert.Contains(" Between lines 3 and 14 in " + b + "\n", report);
			Assert.Contains("Found 20 duplicate lines in 2 blocks in 2 files\n", report);
			Assert.Contains("in 2 files\nProcessing time: ", report);
			Assert.Contains("Found 0 duplicate lines", Workspace.Check(Threshold(11), "plain", a, b));
		}

		[Fact]
		public void ARunInThreeFilesAndALongerRunInTwoMakeTwoSets()
		{
			string x = workspace.Write("x.txt", "l1\nl2\nl3\nl4\nl5\nl6\nl7\nend x\n");
			string y = workspace.Write("y.txt", "start\nl1\nl2\nl3\nl4\nl5\nl6\nl7\nend y\n");
			string z = workspace.Write("z.txt", "l1\nl2\nl3\nl4\nl5\nl6\nend z\n");

			// z shares only l1 to l6, so it joins the 6-line set but not the 7-line one that x and
			// y share. The totals are 3 × 6 + 2 × 7 = 32 lines in 5 blocks.
			string report = Workspace.Check(Threshold(6), "plain", x, y, z);

			Assert.Contains("Found 6 duplicate lines in the following files:\n", report);
			Assert.Contains(" Between lines 1 and 6 in " + z + "\n", report);
			Assert.Contains("Found 7 duplicate lines in the following files:\n", report);
			Assert.Contains(" Between lines 1 and 7 in " + x + "\n", report);
			Assert.Contains(" Between lines 2 and 8 in " + y + "\n", report);
			Assert.DoesNotContain(" Between lines 1 and 7 in " + z, report);
			Assert.Contains("Found 32 duplicate lines in 5 blocks in 3 files\n", report);
		}

		[Fact]
		public void ARunRepeatedInsideOneFileIsASetOfThatFile()
		{
			string text = "one\ntwo\nthree\nfour\n";
			string file = workspace.Write("one.txt", text + "between\n" + text);

			string report = Workspace.Check(Threshold(3), "plain", file);

			Assert.Contains("Found 4 duplicate lines in the following files:\n Between lines 1 and 4 in " + file + "\n Between lines 6 and 9 in " + file + "\n", report);
			Assert.Contains("Found 8 duplicate lines in 2 blocks in 1 files\n", report);
		}

		[Fact]
		public void TheBufferKeepsTheNewestLinesInOrder()
		{
			// Capacity 3: a fourth Add while full throws, and Remove takes the oldest element.
			RingBuffer buffer = new RingBuffer(3);
			buffer.Add("a");
			buffer.Add("b");
			buffer.Add("c");
			Assert.Equal("a", buffer.Remove());
			buffer.Add("d");
			Assert.Equal(3, buffer.Size());
			Assert.Throws<java.lang.IllegalStateException>(() => buffer.Add("e"));

			// The iterator walks from the oldest element left to the newest. After removing a and
			// adding d, that is b, c, d.
			java.util.Iterator iterator = buffer.GetIterator();
			Assert.Equal("b", iterator.next());
			Assert.Equal("c", iterator.next());
			Assert.Equal("d", iterator.next());
			Assert.False(iterator.hasNext());
			buffer.Clear();
			Assert.Equal(0, buffer.Size());
			Assert.Throws<java.util.NoSuchElementException>(() => buffer.Remove());
		}

		[Fact]
		public void TheStoreKeepsEveryKeyAsItGrowsAndACursorRemovesThem()
		{
			ElementStore store = new ElementStore();
			// 400 keys from -12800 to 12736, spaced by 64, each with the key divided by 64 as its
			// value.
			for (long key = -200; key < 200; key++)
			{
				store.Put(key * 64, key);
			}
			// Putting an existing key replaces its value without adding an entry, so the size
			// stays 400.
			store.Put(64, "replaced");
			Assert.Equal(400, store.Size());
			Assert.Equal(-200L, store.Get(-200 * 64));
			Assert.Equal("replaced", store.Get(64));
			Assert.Null(store.Get(1));

			ElementCursor cursor = new ElementCursor(store);
			while (cursor.HasNext())
			{
				cursor.MoveNext();
				// Removing through the cursor while it walks leaves the 200 entries with values 0
				// to 199.
				if (cursor.GetLongElement() < 0)
				{
					cursor.Remove();
				}
			}
			Assert.Equal(200, store.Size());
			Assert.Null(store.Get(-64));
			Assert.Equal(199L, store.Get(199 * 64));
			store.Put(-64, "again");
			Assert.Equal("again", store.Get(-64));
		}

		[Fact]
		public void TheSummaryCountsTheTotalsAndAPercentageLimit()
		{
			(string a, string b) = workspace.SharedCFiles();
			Options options = Threshold(6);
			// A numeric failOnDuplication is a percentage limit. Here 20 of 25 significant lines
			// are duplicate, which is 80 percent, under 81, so check() returns true.
			options.setOption(Option.FAIL_ON_DUPLICATION, java.lang.Integer.valueOf(81));
			Checker checker = new Checker(FormatterFactory.CreateListener("plain", new MemoryOutput(), false), options);
			FileLoader loader = new FileLoader(new StreamLoader(checker));
			loader.load(new[] { a, b });

			Assert.True(checker.check());
			// The listener made for "plain" is cast to CheckSummary, which holds the totals.
			CheckSummary summary = (CheckSummary)checker.getListener();
			Assert.Equal(2, summary.getTotalFileCount());
			Assert.Equal(35, summary.getTotalRawLineCount());
			Assert.Equal(25, summary.getTotalSignificantLineCount());
			Assert.Equal(2, summary.getDuplicateFileCount());
			Assert.Equal(2, summary.getDuplicateBlockCount());
			Assert.Equal(20, summary.getDuplicateLineCount());
			Assert.Equal(80, summary.getDuplicateLinePercentage());

			// With a limit of 80 the same 80 percent makes check() return false, so reaching the
			// limit is enough to fail.
			options.setOption(Option.FAIL_ON_DUPLICATION, java.lang.Integer.valueOf(80));
			checker = new Checker(FormatterFactory.CreateListener("plain", new MemoryOutput(), false), options);
			new FileLoader(new StreamLoader(checker)).load(new[] { a, b });
			Assert.False(checker.check());
		}
	}
}
