// Stand-in for the Java class library (java.lang): only the types and members that the
// analyser's files call, each handing on to .NET's own classes.
using System.Globalization;
using System.Text.RegularExpressions;

namespace java.lang
{
	public class Object
	{
		/// <summary>
		/// Gives the .NET type name through base.ToString(), unlike Java's Object.toString, which
		/// gives the class name, '@' and the hash code in hex.
		/// </summary>
		public virtual string toString()
		{
			return base.ToString();
		}

		public override string ToString()
		{
			return toString();
		}

		public static string instancehelper_toString(object o)
		{
			return o == null ? "null" : o.ToString();
		}
	}

	public interface Comparable : global::System.IComparable
	{
		int compareTo(object o);
	}

	/// <summary>A character sequence: a string or an object implementing __Interface.</summary>
	public struct CharSequence
	{
		public interface __Interface
		{
			int length();

			CharSequence subSequence(int start, int end);
		}

		private readonly object value;

		private CharSequence(object value)
		{
			this.value = value;
		}

		public static CharSequence Cast(object o)
		{
			return new CharSequence(o);
		}

		public object ToObject()
		{
			return value;
		}

		public int length()
		{
			return value is string s ? s.Length : ((__Interface)value).length();
		}

		public CharSequence subSequence(int start, int end)
		{
			return value is string s ? Cast(s.Substring(start, end - start)) : ((__Interface)value).subSequence(start, end);
		}
	}

	/// <summary>Java's string methods, called as static helpers on .NET strings.</summary>
	public static class String
	{
		public static int instancehelper_length(string s)
		{
			return s.Length;
		}

		public static char instancehelper_charAt(string s, int index)
		{
			return s[index];
		}

		public static int instancehelper_hashCode(string s)
		{
			int h = 0;
			foreach (char c in s)
			{
				h = unchecked(31 * h + c);
			}
			return h;
		}

		public static int instancehelper_compareTo(string s, string other)
		{
			return string.CompareOrdinal(s, other);
		}

		public static bool instancehelper_equalsIgnoreCase(string s, string other)
		{
			return other != null && string.Equals(s, other, global::System.StringComparison.OrdinalIgnoreCase);
		}

		public static int instancehelper_indexOf(string s, int ch)
		{
			return s.IndexOf((char)ch);
		}

		public static string instancehelper_substring(string s, int start)
		{
			return s.Substring(start);
		}

		public static string instancehelper_substring(string s, int start, int end)
		{
			return s.Substring(start, end - start);
		}

		/// <summary>
		/// Lowers with the invariant culture, unlike Java's toLowerCase(), which follows the
		/// default locale.
		/// </summary>
		public static string instancehelper_toLowerCase(string s)
		{
			return s.ToLowerInvariant();
		}

		public static string instancehelper_trim(string s)
		{
			int start = 0;
			int end = s.Length;
			while (start < end && s[start] <= ' ')
			{
				start++;
			}
			while (end > start && s[end - 1] <= ' ')
			{
				end--;
			}
			return s.Substring(start, end - start);
		}

		/// <summary>
		/// A regex replace whose replacement follows Java's rules: a backslash takes the next
		/// character literally and $n inserts group n.
		/// </summary>
		public static string instancehelper_replaceAll(string s, string regex, string replacement)
		{
			return Regex.Replace(s, regex, match =>
			{
				global::System.Text.StringBuilder result = new global::System.Text.StringBuilder();
				for (int i = 0; i < replacement.Length; i++)
				{
					char c = replacement[i];
					// A trailing backslash, or a '$' not followed by a digit, is copied literally
					// in this stub. Java instead throws IllegalArgumentException for the first,
					// reads '${name}' as a named group and throws for any other '$'.
					if (c == '\\' && i + 1 < replacement.Length)
					{
						result.Append(replacement[++i]);
					}
					else if (c == '$' && i + 1 < replacement.Length && char.IsDigit(replacement[i + 1]))
					{
						int group = replacement[++i] - '0';
						while (i + 1 < replacement.Length && char.IsDigit(replacement[i + 1]) && group * 10 + (replacement[i + 1] - '0') < match.Groups.Count)
						{
							group = group * 10 + (replacement[++i] - '0');
						}
						if (group >= match.Groups.Count)
						{
							throw new IndexOutOfBoundsException("No group " + group);
						}
						result.Append(match.Groups[group].Value);
					}
					else
					{
						result.Append(c);
					}
				}
				return result.ToString();
			});
		}
	}

	public sealed class StringBuilder : Object
	{
		private readonly global::System.Text.StringBuilder buffer;

		public StringBuilder()
		{
			buffer = new global::System.Text.StringBuilder();
		}

		public StringBuilder(int capacity)
		{
			buffer = new global::System.Text.StringBuilder(capacity);
		}

		public StringBuilder append(string s)
		{
			buffer.Append(s ?? "null");
			return this;
		}

		public StringBuilder append(object o)
		{
			buffer.Append(Object.instancehelper_toString(o));
			return this;
		}

		public StringBuilder append(char c)
		{
			buffer.Append(c);
			return this;
		}

		public StringBuilder append(int i)
		{
			buffer.Append(i.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public StringBuilder append(long l)
		{
			buffer.Append(l.ToString(CultureInfo.InvariantCulture));
			return this;
		}

		public int length()
		{
			return buffer.Length;
		}

		public char charAt(int index)
		{
			return buffer[index];
		}

		public void setLength(int length)
		{
			buffer.Length = length;
		}

		public StringBuilder delete(int start, int end)
		{
			buffer.Remove(start, global::System.Math.Min(end, buffer.Length) - start);
			return this;
		}

		public int indexOf(string s)
		{
			return buffer.ToString().IndexOf(s, global::System.StringComparison.Ordinal);
		}

		public CharSequence subSequence(int start, int end)
		{
			return CharSequence.Cast(buffer.ToString(start, end - start));
		}

		public override string toString()
		{
			return buffer.ToString();
		}
	}

	public sealed class Integer : Object
	{
		private readonly int value;

		private Integer(int value)
		{
			this.value = value;
		}

		/// <summary>
		/// Always makes a new Integer, and the class overrides neither Equals nor GetHashCode, so
		/// two Integers of equal value are not equal here. In Java, equals compares values and
		/// valueOf caches -128 to 127.
		/// </summary>
		public static Integer valueOf(int i)
		{
			return new Integer(i);
		}

		public static int parseInt(string s)
		{
			if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int result))
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return result;
		}

		public int intValue()
		{
			return value;
		}

		public override string toString()
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}

	public sealed class Boolean : Object
	{
		public static readonly Boolean TRUE = new Boolean();

		private Boolean()
		{
		}

		public override string toString()
		{
			return "true";
		}
	}

	public static class Double
	{
		/// <summary>
		/// Java's form: the shortest digits that give the value back, plain from 10^-3 up to 10^7
		/// with at least one decimal ("100.0", "3.25"), and "1.0E7" style outside that range.
		/// </summary>
		public static string toString(double d)
		{
			if (double.IsInfinity(d))
			{
				return d > 0 ? "Infinity" : "-Infinity";
			}
			if (d == 0)
			{
				return double.IsNegative(d) ? "-0.0" : "0.0";
			}
			string sign = d < 0 ? "-" : "";
			double magnitude = global::System.Math.Abs(d);
			// "R" gives the shortest round-trip text, as "3.25", "1E+20" or "1.5E-05".
			string text = magnitude.ToString("R", CultureInfo.InvariantCulture);
			int exponentIndex = text.IndexOf('E');
			string mantissa = exponentIndex < 0 ? text : text.Substring(0, exponentIndex);
			int point = mantissa.IndexOf('.');
			int exponent = (exponentIndex < 0 ? 0 : int.Parse(text.Substring(exponentIndex + 1), CultureInfo.InvariantCulture)) + (point < 0 ? mantissa.Length : point) - 1;
			string digits = mantissa.Replace(".", "");
			exponent -= digits.Length - digits.TrimStart('0').Length;
			digits = digits.Trim('0');
			if (magnitude >= 1e-3 && magnitude < 1e7)
			{
				if (exponent >= 0)
				{
					string whole = digits.Length > exponent + 1 ? digits.Substring(0, exponent + 1) : digits.PadRight(exponent + 1, '0');
					string fraction = digits.Length > exponent + 1 ? digits.Substring(exponent + 1) : "0";
					return sign + whole + "." + fraction;
				}
				return sign + "0." + new string('0', -exponent - 1) + digits;
			}
			return sign + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + exponent.ToString(CultureInfo.InvariantCulture);
		}
	}

	public static class Character
	{
		public static bool isUpperCase(char c)
		{
			return char.IsUpper(c);
		}

		public static bool isLowerCase(char c)
		{
			return char.IsLower(c);
		}

		public static char toUpperCase(char c)
		{
			return char.ToUpperInvariant(c);
		}
	}

	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(new java.io.FileOutputStream(global::System.Console.OpenStandardOutput()));

		public static void exit(int code)
		{
			@out.flush();
			global::System.Environment.Exit(code);
		}
	}

	public class Throwable : global::System.Exception
	{
		private readonly string message;

		private global::System.Exception cause;

		public Throwable() : base()
		{
		}

		public Throwable(string message) : base(message)
		{
			this.message = message;
		}

		public string getMessage()
		{
			return message;
		}

		/// <summary>
		/// Overwrites the cause on every call, unlike Java, which throws IllegalStateException when
		/// a cause is already set and IllegalArgumentException when the cause is the throwable
		/// itself.
		/// </summary>
		public Throwable initCause(global::System.Exception cause)
		{
			this.cause = cause;
			return this;
		}
	}

	public class Exception : Throwable
	{
		public Exception()
		{
		}

		public Exception(string message) : base(message)
		{
		}
	}

	public class RuntimeException : Exception
	{
		public RuntimeException()
		{
		}

		public RuntimeException(string message) : base(message)
		{
		}
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException()
		{
		}

		public IllegalStateException(string message) : base(message)
		{
		}
	}

	public class NumberFormatException : RuntimeException
	{
		public NumberFormatException(string message) : base(message)
		{
		}
	}

	public class NullPointerException : RuntimeException
	{
	}

	public class UnsupportedOperationException : RuntimeException
	{
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message)
		{
		}
	}

	public class NoClassDefFoundError : Throwable
	{
		public NoClassDefFoundError(string message) : base(message)
		{
		}
	}
}
