// Does the Ant build tool's part for the formatter element: sets its type and output file from
// the arguments, takes its listener and checks the given files with it.
// Usage: dotnet run --project examples/AntFormatter -- TYPE OUTFILE FILE...
using com.obnovan.simian;

internal static class Program
{
	private static int Main(string[] args)
	{
		SimianAntTask formatter = new SimianAntTask();
		formatter.setType(args[0]);
		formatter.setToFile(new java.io.File(args[1]));
		Checker checker = new Checker(formatter.createAuditListener(null), new Options());
		FileLoader loader = new FileLoader(new StreamLoader(checker));
		for (int i = 2; i < args.Length; i++)
		{
			loader.load(args[i]);
		}
		return checker.check() ? 0 : 1;
	}
}
