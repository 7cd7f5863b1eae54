/*
 * Sits in a writer chain and replaces the kind of each written identifier with one it derives
 * itself. Checks run in a fixed order: the type set, then the keyword set, then all-uppercase
 * names, then names with an uppercase first letter and more characters. Only names that fall
 * through every check are held back. Number, string, character and newline writes settle any held
 * name before passing on.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;

namespace com.obnovan.simian
{
	/// <summary>
	/// Classifies each identifier into a numeric kind before passing it on. A plain lowercase-led
	/// name is held back until the next token shows whether it is followed by '(' (a function) or
	/// not (a variable).
	/// </summary>
	internal sealed class IdentifierClassifier : ListenerDecorator
	{
		private readonly Set types_;

		private readonly Set keywords_;

		/// <summary>
		/// The held name, or null when nothing is pending.
		/// </summary>
		private string name_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IdentifierClassifier(ICodeWriter handlerBase, Set types, Set keywords) : base(handlerBase)
		{
			Guard.RequireNotNull(types, "types");
			Guard.RequireNotNull(keywords, "keywords");
			types_ = types;
			keywords_ = keywords;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void processPendingName()
		{
			// Flushes a held name as a variable, since whatever token follows is not an opening
			// parenthesis.
			if (name_ != null)
			{
				base.Write(name_, ICodeWriter.Variable);
				name_ = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isAllUppercase(string name)
		{
			// Digits and symbols are not lowercase, so 'MAX_2', '_' and even an empty name count
			// as all uppercase.
			int index = name.Length - 1;
			while (index >= 0)
			{
				if (Character.isLowerCase(name[index]))
				{
					return false;
				}
				index--;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isUppercasedFirst(string name)
		{
			// An empty or one-letter uppercase name has already been classed as a constant, so
			// name[0] is never out of range here. 'List' qualifies and 'X' does not.
			return Character.isUpperCase(name[0]) && name.Length > 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(int lineNumber)
		{
			name_ = null;
			base.Write(lineNumber);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(double number)
		{
			processPendingName();
			base.Write(number);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(string name, int kind)
		{
			Guard.RequireNotNull(name, "name");
			// The incoming kind is ignored. Because of the check order, 'URL' in the type set is
			// written as a type rather than a constant.
			processPendingName();
			if (types_.contains(name))
			{
				base.Write(name, ICodeWriter.Type);
			}
			else if (keywords_.contains(name))
			{
				base.Write(name, ICodeWriter.Keyword);
			}
			else if (isAllUppercase(name))
			{
				base.Write(name, ICodeWriter.Constant);
			}
			else if (isUppercasedFirst(name))
			{
				base.Write(name, ICodeWriter.Type);
			}
			else
			{
				name_ = name;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(string text, char quote)
		{
			processPendingName();
			base.Write(text, quote);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Write(char c)
		{
			// For example, 'foo' followed by '(' writes foo as a function before the parenthesis,
			// while 'foo' followed by '+' writes it as a variable.
			if (name_ != null)
			{
				if (c == '(')
				{
					base.Write(name_, ICodeWriter.Function);
				}
				else
				{
					base.Write(name_, ICodeWriter.Variable);
				}
				name_ = null;
			}
			base.Write(c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NewLine()
		{
			processPendingName();
			base.NewLine();
		}
	}
}
