using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.obnovan.simian
{
	[SourceFile(null)]
	[EnclosingMethod("com.obnovan.simian.SimianCheck", (string)null, (string)null)]
	[Modifiers(Modifiers.Super | Modifiers.Synthetic)]
	[InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
	internal sealed class SimianCheckSentinel : java.lang.Object
	{
		internal SimianCheckSentinel()
		{
			throw null;
		}
	}
}
