using System;
namespace com.obnovan.simian
{
	public class SimianAntTask : Object
	{
		public virtual void setType(string str)
		{
			Guard.RequireNotNull(str, "type");
			type = str.ToLower();
			if (!FormatterFactory.IsValidFormat(type))
			{
				throw new java.lang.NoClassDefFoundError("org.apache.tools.ant.BuildException");
			}
		}
		
		private java.io.OutputStream CreateOutputStream(object task)
		{
			if (toFile != null)
			{
				try
				{
					return new java.io.BufferedOutputStream(new java.io.FileOutputStream(toFile));
				}
				catch (java.io.FileNotFoundException)
				{
					throw new java.lang.NoClassDefFoundError("org.apache.tools.ant.BuildException");
				}
			}
			throw new java.lang.NoClassDefFoundError("com.obnovan.simian.SimianTask");
		}
		
		public SimianAntTask()
		{
			setType(FormatterFactory.PlainFormat);
		}
		
		public virtual void setToFile(java.io.File f)
		{
			Guard.RequireNotNull(f, "toFile");
			toFile = f;
		}
		
		public virtual AuditListener createAuditListener(object st)
		{
			return FormatterFactory.CreateListener(type, CreateOutputStream(st), true);
		}
		
		private java.io.File toFile;
		
		private string type;
	}
}
