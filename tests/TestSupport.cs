using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using com.obnovan.simian;

namespace Analyser.Tests
{
	/// <summary>Collects what a report writes.</summary>
	internal sealed class MemoryOutput : java.io.OutputStream
	{
		private readonly MemoryStream bytes = new MemoryStream();

		public override void write(int b)
		{
			bytes.WriteByte((byte)b);
		}

		public string Text => System.Text.Encoding.UTF8.GetString(bytes.ToArray());
	}

	/// <summary>Reads a string.</summary>
	internal sealed class TextInput : java.io.Reader
	{
		private readonly string text;

		private int index;

		public TextInput(string text)
		{
			this.text = text;
		}

		public override int read()
		{
			return index < text.Length ? text[index++] : -1;
		}
	}

	/// <summary>Keeps each normalised line as "number:text".</summary>
	internal sealed class LineRecorder : ILineHandler
	{
		public readonly List<string> Lines = new List<string>();

		public void Visit(int lineNumber, HashingStringBuilder line)
		{
			Lines.Add(lineNumber + ":" + line.toString());
		}
	}

	/// <summary>A fresh folder of files, and the ways the program is run on them.</summary>
	internal sealed class Workspace : IDisposable
	{
		public readonly string Root = Directory.CreateTempSubdirectory("analyser").FullName;

		public void Dispose()
		{
			Directory.Delete(Root, true);
		}

		public string Write(string name, string text)
		{
			string path = Path.Combine(Root, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>Checks the files with the listener of a format, as the program joins them.</summary>
		public static string Check(Options options, string format, params string[] files)
		{
			MemoryOutput output = new MemoryOutput();
			Checker checker = new Checker(FormatterFactory.CreateListener(format, output, false), options);
			FileLoader loader = new FileLoader(new StreamLoader(checker));
			loader.load(files);
			checker.check();
			return output.Text;
		}

		/// <summary>Starts the built program in this folder and gives its exit code and output.</summary>
		public (int Code, string Output) Run(params string[] args)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = Root, RedirectStandardOutput = true };
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "analyser.dll"));
			foreach (string arg in args)
			{
				start.ArgumentList.Add(arg);
			}
			using Process process = Process.Start(start);
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return (process.ExitCode, output);
		}

		/// <summary>Two C files that share the same 10 significant lines, 4 to 15 and 3 to 14.</summary>
		public (string A, string B) SharedCFiles()
		{
			string shared = string.Join("\n", "int total(int n) {", "    int sum = 0;", "    int i;", "    for (i = 0; i < n; i++) {", "        sum += i;",
				"    }", "    sum = sum * 2;", "    if (sum > 100) {", "        sum = 100;", "    }", "    printf(\"%d\", sum);", "    return sum;", "}") + "\n";
			string a = Write("a.c", "#include <stdio.h>\nint alpha = 1;\nint beta = 2;\n" + shared + "int omega(void) { return 0; }\n");
			string b = Write("b.c", "/* other file */\nchar gamma = 'x';\n" + shared + "double delta = 2.5;\n");
			return (a, b);
		}
	}
}
