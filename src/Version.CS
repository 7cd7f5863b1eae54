using System;
namespace com.obnovan.simian
{
	public sealed class Version : Object
	{
		private Version()
		{
			Guard.Fail("Constructor should not be called");
		}
		
		public const string VERSION = "2.3.33";
		
		public const string BANNER = "Similarity Analyser 2.3.33 - http://www.simian-analyser.example/simian\nCopyright (c) 2003-2011 Example Author.  All rights reserved.\nSimian is not free unless used solely for non-commercial or evaluation purposes.";
	}
}
