// Stand-in for the Java class library (java.io): only the types and members that the analyser's
// files call, each handing on to .NET's own streams, readers and directories. Text is UTF-8.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException(string message) : base(message)
		{
		}
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message)
		{
		}

		/// <summary>Names the path and the reason, as "a.c (No such file or directory)".</summary>
		internal static FileNotFoundException For(string path, global::System.Exception cause)
		{
			string reason = Directory.Exists(path) ? "Is a directory"
				: cause is global::System.IO.FileNotFoundException || cause is DirectoryNotFoundException ? "No such file or directory"
				: cause is global::System.UnauthorizedAccessException ? "Permission denied" : cause.Message;
			return new FileNotFoundException(path + " (" + reason + ")");
		}
	}

	public interface FileFilter
	{
		bool accept(File file);
	}

	public class File : java.lang.Object
	{
		private readonly string path;

		public File(string pathname)
		{
			path = pathname;
			while (path.Length > 1 && path.EndsWith(Path.DirectorySeparatorChar))
			{
				path = path.Substring(0, path.Length - 1);
			}
		}

		public File(File parent, string child) : this(Path.Combine(parent.path, child))
		{
		}

		public string getPath()
		{
			return path;
		}

		public string getAbsolutePath()
		{
			return Path.IsPathRooted(path) ? path : Path.Combine(Directory.GetCurrentDirectory(), path);
		}

		public bool isDirectory()
		{
			return Directory.Exists(path);
		}

		/// <summary>The accepted entries in ordinal name order, or null when this is no directory.</summary>
		public File[] listFiles(FileFilter filter)
		{
			if (!isDirectory())
			{
				return null;
			}
			string[] names = Directory.GetFileSystemEntries(path);
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = Path.GetFileName(names[i]);
			}
			// Java's File.listFiles promises no order, but this stub sorts names ordinally, so
			// entries are always visited in a fixed order.
			global::System.Array.Sort(names, global::System.StringComparer.Ordinal);
			List<File> files = new List<File>();
			foreach (string name in names)
			{
				File file = new File(this, name);
				if (filter == null || filter.accept(file))
				{
					files.Add(file);
				}
			}
			return files.ToArray();
		}
	}

	public abstract class Reader : java.lang.Object
	{
		/// <summary>The next character, or -1 at the end.</summary>
		public abstract int read();

		public virtual void close()
		{
		}
	}

	public class FileReader : Reader
	{
		private readonly StreamReader reader;

		public FileReader(string fileName)
		{
			try
			{
				// StreamReader skips a leading UTF-8 byte order mark, whereas Java's FileReader
				// passes it on as the character U+FEFF.
				reader = new StreamReader(fileName, Encoding.UTF8);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw FileNotFoundException.For(fileName, e);
			}
		}

		public FileReader(File file) : this(file.getPath())
		{
		}

		public override int read()
		{
			return reader.Read();
		}

		public override void close()
		{
			reader.Dispose();
		}
	}

	public abstract class InputStream : java.lang.Object
	{
		/// <summary>The next byte, or -1 at the end.</summary>
		public abstract int read();
	}

	public class InputStreamReader : Reader
	{
		private readonly InputStream input;

		private readonly Decoder decoder = new UTF8Encoding(false).GetDecoder();

		private readonly Queue<char> decoded = new Queue<char>();

		private readonly byte[] bytes = new byte[1];

		private readonly char[] chars = new char[2];

		public InputStreamReader(InputStream input)
		{
			this.input = input;
		}

		public override int read()
		{
			while (decoded.Count == 0)
			{
				int b = input.read();
				if (b < 0)
				{
					// A partial UTF-8 sequence left at the end is dropped without a character,
					// whereas Java's InputStreamReader yields a replacement character.
					return -1;
				}
				bytes[0] = (byte)b;
				int count = decoder.GetChars(bytes, 0, 1, chars, 0);
				for (int i = 0; i < count; i++)
				{
					decoded.Enqueue(chars[i]);
				}
			}
			return decoded.Dequeue();
		}
	}

	public class BufferedReader : Reader
	{
		private readonly Reader input;

		private int pending = -1;

		public BufferedReader(Reader input)
		{
			this.input = input;
		}

		public override int read()
		{
			if (pending >= 0)
			{
				int c = pending;
				pending = -1;
				return c;
			}
			return input.read();
		}

		/// <summary>The next line without its LF, CR or CRLF ending, or null at the end.</summary>
		public virtual string readLine()
		{
			int c = read();
			if (c < 0)
			{
				return null;
			}
			StringBuilder line = new StringBuilder();
			while (c >= 0 && c != '\n' && c != '\r')
			{
				line.Append((char)c);
				c = read();
			}
			if (c == '\r')
			{
				int next = read();
				if (next != '\n')
				{
					pending = next;
				}
			}
			return line.ToString();
		}

		public override void close()
		{
			input.close();
		}
	}

	/// <summary>
	/// Only readLine counts lines in this stub, whereas Java's LineNumberReader also counts line
	/// endings passed by read().
	/// </summary>
	public class LineNumberReader : BufferedReader
	{
		private int lineNumber;

		public LineNumberReader(Reader input) : base(input)
		{
		}

		public override string readLine()
		{
			string line = base.readLine();
			if (line != null)
			{
				lineNumber++;
			}
			return line;
		}

		/// <summary>The number of lines read so far.</summary>
		public int getLineNumber()
		{
			return lineNumber;
		}
	}

	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(int b);

		public virtual void write(byte[] bytes, int offset, int length)
		{
			for (int i = 0; i < length; i++)
			{
				write(bytes[offset + i]);
			}
		}

		public virtual void flush()
		{
		}

		public virtual void close()
		{
		}
	}

	public class FileOutputStream : OutputStream
	{
		private readonly Stream stream;

		public FileOutputStream(string name)
		{
			try
			{
				stream = new FileStream(name, FileMode.Create, FileAccess.Write);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw FileNotFoundException.For(name, e);
			}
		}

		public FileOutputStream(File file) : this(file.getPath())
		{
		}

		internal FileOutputStream(Stream stream)
		{
			this.stream = stream;
		}

		public override void write(int b)
		{
			stream.WriteByte((byte)b);
		}

		public override void write(byte[] bytes, int offset, int length)
		{
			stream.Write(bytes, offset, length);
		}

		public override void flush()
		{
			stream.Flush();
		}

		public override void close()
		{
			stream.Dispose();
		}
	}

	public class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;

		public FilterOutputStream(OutputStream output)
		{
			@out = output;
		}

		public override void write(int b)
		{
			@out.write(b);
		}

		public override void write(byte[] bytes, int offset, int length)
		{
			@out.write(bytes, offset, length);
		}

		public override void flush()
		{
			@out.flush();
		}

		public override void close()
		{
			flush();
			@out.close();
		}
	}

	public class BufferedOutputStream : FilterOutputStream
	{
		private readonly MemoryStream buffer = new MemoryStream();

		public BufferedOutputStream(OutputStream output) : base(output)
		{
		}

		public override void write(int b)
		{
			buffer.WriteByte((byte)b);
		}

		public override void write(byte[] bytes, int offset, int length)
		{
			buffer.Write(bytes, offset, length);
			if (buffer.Length >= 8192)
			{
				flush();
			}
		}

		public override void flush()
		{
			@out.write(buffer.GetBuffer(), 0, (int)buffer.Length);
			buffer.SetLength(0);
			@out.flush();
		}
	}

	/// <summary>
	/// Prints text as UTF-8. close() closes the wrapped stream, and the print stream itself stays
	/// usable afterwards.
	/// </summary>
	public class PrintStream : FilterOutputStream
	{
		public PrintStream(OutputStream output) : base(output)
		{
		}

		public void print(string s)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(s ?? "null");
			@out.write(bytes, 0, bytes.Length);
		}

		public void println(string s)
		{
			// Always ends the line with \n, whereas Java's println uses the platform line
			// separator, which is \r\n on Windows.
			print(s + "\n");
		}

		public override void close()
		{
			@out.close();
		}
	}
}
