using System;
namespace com.obnovan.simian
{
	internal sealed class FormatterFactory : Object
	{
		public const string PlainFormat = "plain";
		
		public const string XmlFormat = "xml";
		
		public const string EmacsFormat = "emacs";
		
		public const string VsFormat = "vs";
		
		public const string YamlFormat = "yaml";
		
		public static bool IsValidFormat(string type)
		{
			Guard.RequireNotNull(type, "type");
			return type.Equals(PlainFormat) || type.Equals(XmlFormat) || type.Equals(EmacsFormat) || type.Equals(VsFormat) || type.Equals(YamlFormat);
		}
		
		public static AuditListener CreateListener(string type, java.io.OutputStream stream, bool includeBanner)
		{
			Guard.RequireNotNull(type, "type");
			Guard.RequireNotNull(stream, "out");
			PrintingAuditListener listener = null;
			if (type.Equals(PlainFormat))
			{
				listener = new TextAuditWriter(stream, includeBanner);
			}
			else if (type.Equals(XmlFormat))
			{
				listener = new XmlAuditWriter(stream, includeBanner);
			}
			else if (type.Equals(EmacsFormat))
			{
				listener = new VisualStudioReporter(stream, includeBanner);
			}
			else if (type.Equals(VsFormat))
			{
				listener = new DuplicateBlockListener(stream, includeBanner);
			}
			else if (type.Equals(YamlFormat))
			{
				listener = new YamlAuditWriter(stream, includeBanner);
			}
			else
			{
				Guard.Fail("Invalid type: " + type);
			}
			return listener;
		}
		
		private FormatterFactory()
		{
			Guard.Fail("Constructor should not be called");
		}
	}
}
