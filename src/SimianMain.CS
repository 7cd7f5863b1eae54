using System;
namespace com.obnovan.simian
{
	public sealed class SimianMain : Object
	{
		private SimianMain(string[] args)
		{
			this.options = new Options();
			this.includes = new java.util.LinkedList();
			this.excludes = new java.util.LinkedList();
			this.listeners = new java.util.LinkedList();
			Guard.RequireNotNull(args, "args");
			this.arguments = args;
			this.options.setOption(Option.FAIL_ON_DUPLICATION, true);
		}
		
		private void Run()
		{
			output.println(Version.BANNER);
			int index = 0;
			while (index < arguments.Length)
			{
				ProcessArgument(arguments[index]);
				index++;
			}
			if (includes.isEmpty())
			{
				PrintUsage();
			}
			if (listeners.isEmpty())
			{
				AddFormatter("=" + FormatterFactory.PlainFormat);
			}
			AuditListener auditListener;
			if (listeners.size() == 1)
			{
				auditListener = (AuditListener)listeners.get(0);
			}
			else
			{
				auditListener = new CompositeAuditListener(listeners);
			}
			Checker checker = new Checker(auditListener, options);
			CompositeFileFilter excludeFilter = new CompositeFileFilter(excludes);
			FileLoader fileLoader = new FileLoader(new StreamLoader(checker));
			java.util.Iterator iterator = includes.iterator();
			while (iterator.hasNext())
			{
				IncludeFilter include = (IncludeFilter)iterator.next();
				FileCollector collector = new FileCollector(include.BaseDirectory(), new IncludeExcludeFilter(include, excludeFilter), fileLoader);
				try
				{
					collector.Run();
				}
				catch (java.io.IOException ex)
				{
					Error(ex.getMessage());
				}
			}
			Exit(checker.check());
		}
		
		private void ProcessArgument(string arg)
		{
			Guard.RequireNotNull(arg, "arg");
			if (arg.StartsWith("-", StringComparison.Ordinal))
			{
				ProcessOption(arg.Substring(1));
			}
			else
			{
				AddInclude(arg);
			}
		}
		
		private void PrintUsage()
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("Usage: [options] [files]\n");
			java.util.Iterator iterator = Option.getValidOptions().iterator();
			while (iterator.hasNext())
			{
				Option option = (Option)iterator.next();
				string name = option.getName();
				string parameters = option.getParameters();
				stringBuilder.append(new java.lang.StringBuilder().append("    -").append(name).append(parameters).toString());
				int padding = 28 - (name.Length + parameters.Length);
				while (padding > 0)
				{
					stringBuilder.append(' ');
					padding--;
				}
				stringBuilder.append(option.getDescription()).append('\n');
			}
			Abort(stringBuilder.toString());
		}
		
		private void AddFormatter(string value)
		{
			if (!value.StartsWith("=", StringComparison.Ordinal))
			{
				UsageError("Missing formatter type");
			}
			string type = value.Substring(1).Trim();
			string fileName = "";
			int separator = type.IndexOf(':');
			if (separator != -1)
			{
				fileName = type.Substring(separator + 1).Trim();
				type = type.Substring(0, separator).Trim();
			}
			if (!FormatterFactory.IsValidFormat(type))
			{
				UsageError("Missing/invalid formatter type");
			}
			java.io.OutputStream outputStream = output;
			if (fileName.Length > 0)
			{
				try
				{
					outputStream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(fileName));
				}
				catch (java.io.FileNotFoundException ex)
				{
					Error(ex.getMessage());
				}
			}
			listeners.add(FormatterFactory.CreateListener(type, outputStream, outputStream != output));
		}
		
		private void Error(string message)
		{
			Abort("Error: " + message);
		}
		
		private void Exit(bool success)
		{
			Exit(success ? 0 : 1);
		}
		
		private void ProcessOption(string option)
		{
			if (option.StartsWith(includesOption.getName(), StringComparison.Ordinal))
			{
				AddIncludes(option.Substring(includesOption.getName().Length));
			}
			else if (option.StartsWith(excludesOption.getName(), StringComparison.Ordinal))
			{
				AddExcludes(option.Substring(excludesOption.getName().Length));
			}
			else if (option.StartsWith(Option.LANGUAGE.getName(), StringComparison.Ordinal))
			{
				SetLanguage(Option.LANGUAGE, option.Substring(Option.LANGUAGE.getName().Length));
			}
			else if (option.StartsWith(Option.DEFAULT_LANGUAGE.getName(), StringComparison.Ordinal))
			{
				SetLanguage(Option.DEFAULT_LANGUAGE, option.Substring(Option.DEFAULT_LANGUAGE.getName().Length));
			}
			else if (option.StartsWith(Option.THRESHOLD.getName(), StringComparison.Ordinal))
			{
				SetThreshold(option.Substring(Option.THRESHOLD.getName().Length));
			}
			else if (option.StartsWith(formatterOption.getName(), StringComparison.Ordinal))
			{
				AddFormatter(option.Substring(formatterOption.getName().Length));
			}
			else if (option.StartsWith(configOption.getName(), StringComparison.Ordinal))
			{
				ReadConfig(option.Substring(configOption.getName().Length));
			}
			else if (option.StartsWith(Option.IGNORE_BLOCKS.getName(), StringComparison.Ordinal))
			{
				SetIgnoreBlocks(option.Substring(Option.IGNORE_BLOCKS.getName().Length));
			}
			else if (option.StartsWith("balance", StringComparison.Ordinal) || option.StartsWith("ignore", StringComparison.Ordinal) || option.StartsWith("report", StringComparison.Ordinal) || option.StartsWith(Option.FAIL_ON_DUPLICATION.getName(), StringComparison.Ordinal))
			{
				SetBooleanOption(option);
			}
			else
			{
				UsageError("Invalid option : '" + option + "'");
			}
		}
		
		private void AddInclude(string spec)
		{
			includes.add(new IncludeFilter(CreatePattern(spec)));
		}
		
		private void AddIncludes(string value)
		{
			includes.add(new IncludeFilter(ParsePattern(value)));
		}
		
		private void AddExcludes(string value)
		{
			excludes.add(new ExcludeFilter(ParsePattern(value)));
		}
		
		private void SetLanguage(Option option, string value)
		{
			if (!value.StartsWith("=", StringComparison.Ordinal))
			{
				UsageError("Missing language");
			}
			string language = value.Substring(1).Trim();
			if (language.Length == 0)
			{
				UsageError("Missing language");
			}
			if (!Language.isValidLanguage(language))
			{
				UsageError("Invalid language : '" + language + "'");
			}
			options.setOption(option, Language.valueOf(language));
		}
		
		private void SetThreshold(string value)
		{
			if (!value.StartsWith("=", StringComparison.Ordinal))
			{
				UsageError("Missing threshold");
			}
			int threshold = 0;
			try
			{
				threshold = java.lang.Integer.parseInt(value.Substring(1).Trim());
			}
			catch (java.lang.NumberFormatException)
			{
				UsageError("Missing/invalid threshold");
			}
			if (threshold < Options.MINIMUM_THRESHOLD)
			{
				UsageError("Threshold can't be less that 2");
			}
			options.setThreshold(threshold);
		}
		
		private void ReadConfig(string value)
		{
			if (!value.StartsWith("=", StringComparison.Ordinal))
			{
				UsageError("Missing config filename");
			}
			string fileName = value.Substring(1).Trim();
			if (fileName.Length == 0)
			{
				UsageError("Missing config filename");
			}
			try
			{
				LoadConfigFile(fileName);
			}
			catch (java.io.IOException ex)
			{
				Error(ex.getMessage());
			}
		}
		
		private void SetIgnoreBlocks(string value)
		{
			if (!value.StartsWith("=", StringComparison.Ordinal))
			{
				UsageError("Missing block markers");
			}
			BlockMarkers markers = null;
			try
			{
				markers = BlockMarkers.Parse(value.Substring(1));
			}
			catch (java.lang.IllegalStateException ex)
			{
				UsageError(ex.getMessage());
			}
			options.setOption(Option.IGNORE_BLOCKS, markers);
		}
		
		private void SetBooleanOption(string option)
		{
			if (option.EndsWith("-", StringComparison.Ordinal))
			{
				SetOption(option.Substring(0, option.Length - 1), false);
			}
			else if (option.EndsWith("+", StringComparison.Ordinal))
			{
				SetOption(option.Substring(0, option.Length - 1), true);
			}
			else
			{
				SetOption(option, true);
			}
		}
		
		private void UsageError(string message)
		{
			output.println("Error: " + message);
			PrintUsage();
		}
		
		private void SetOption(string name, bool value)
		{
			if (!Option.isValidOption(name))
			{
				UsageError("Invalid option : '" + name + "'");
			}
			options.setOption(Option.valueOf(name), value);
		}
		
		private void LoadConfigFile(string fileName)
		{
			java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.FileReader(fileName));
			try
			{
				string line;
				while ((line = reader.readLine()) != null)
				{
					line = line.Trim();
					if (line.Length > 0)
					{
						ProcessArgument(line);
					}
				}
			}
			finally
			{
				reader.close();
			}
		}
		
		private GlobPattern CreatePattern(string spec)
		{
			if (spec.Trim().Length == 0)
			{
				UsageError("Missing filespec");
			}
			return new GlobPattern(new java.io.File(spec).getAbsolutePath());
		}
		
		private GlobPattern ParsePattern(string value)
		{
			if (!value.StartsWith("=", StringComparison.Ordinal))
			{
				UsageError("Missing filespec");
			}
			return CreatePattern(value.Substring("=".Length));
		}
		
		private void Abort(string message)
		{
			output.println(message);
			Exit(-1);
		}
		
		private void Exit(int code)
		{
			java.lang.System.exit(code);
		}
		
		public static void Main(string[] args)
		{
			new SimianMain(args).Run();
		}
		
		static SimianMain()
		{
			formatterOption = new Option("formatter", "=TYPE[:FNAME]", "Uses the specified output format when reporting");
			includesOption = new Option("includes", "=SPEC", "Including files matching the specified pattern");
			excludesOption = new Option("excludes", "=SPEC", "Exlcudes files matching the specified pattern");
			configOption = new Option("config", "=FNAME", "Reads the configuration from the specified file");
			output = new java.io.PrintStream(new NonClosingOutputStream(java.lang.System.@out));
		}
		
		private readonly Options options;
		
		private readonly java.util.List includes;
		
		private readonly java.util.List excludes;
		
		private readonly java.util.List listeners;
		
		private readonly string[] arguments;
		
		private static readonly java.io.PrintStream output;
		
		private static readonly Option includesOption;
		
		private static readonly Option excludesOption;
		
		private static readonly Option formatterOption;
		
		private static readonly Option configOption;
	}
}
