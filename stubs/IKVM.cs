// Stand-in for IKVM's attributes: the attribute classes that the analyser's files carry, with no
// behaviour.
using System;

namespace IKVM.Runtime
{
	// The analyser's files name this namespace in using lines; a namespace with no type in it
	// does not reach another assembly, so it holds this one empty type.
	internal static class NamespaceMarker
	{
	}
}

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers
	{
		Private = 0x2,
		Static = 0x8,
		Final = 0x10,
		Super = 0x20,
		Synthetic = 0x1000,
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(string[] classes)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string innerClass, Modifiers modifiers)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class NameSigAttribute : Attribute
	{
		public NameSigAttribute(string name, string signature)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class EnclosingMethodAttribute : Attribute
	{
		public EnclosingMethodAttribute(string className, string methodName, string signature)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromReflectionAttribute : Attribute
	{
	}
}
