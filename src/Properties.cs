using System;

namespace Satellite_DLLs
{
	[Serializable()]
	public class Properties : System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Captured from the thread's current culture when the instance is created, unless replaced
		/// by the setter or by deserialization.
		/// </summary>
		private System.Globalization.CultureInfo culture=System.Globalization.CultureInfo.CurrentCulture;
		private string inputDirectory;
		private string outputDirectory;
		private string outputFileName;
		private string templateFileName;
		private bool useTemplateFile=false;
		private string strongNameKeyFile;
		private string versionNumber;
		private string productName;
		private string productDesc;
		/// <summary>
		/// Fields with initializers keep these values until set; the string fields without one
		/// start as null.
		/// </summary>
		private string frameWorkVersion="v1.0.3705";
		private bool delaySign=false;
		private string company="Sample Works Inc.";
		private string copyRight="Copyright © 2002 Sample Works Inc.";
		public Properties()
		{
		}		
		protected Properties(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
		{
			this.culture=System.Globalization.CultureInfo.CurrentCulture;
			useTemplateFile=false;
			frameWorkVersion="v1.0.3705";
			delaySign=false;
			company="Sample Works Inc.";
			copyRight="Copyright © 2002 Sample Works Inc.";
			try
			{
				this.culture=(System.Globalization.CultureInfo)info.GetValue("CultureInfo",typeof(System.Globalization.CultureInfo));
				inputDirectory=(string)info.GetValue("InputDirectory",typeof(string));
				outputDirectory=(string)info.GetValue("OutputDirectory",typeof(string));
				outputFileName=(string)info.GetValue("OutputFileName",typeof(string));
				templateFileName=(string)info.GetValue("TemplateFileName",typeof(string));
				frameWorkVersion=(string)info.GetValue("FrameWorkVersion",typeof(string));
				delaySign=(bool)info.GetValue("DelaySign",typeof(bool));
				useTemplateFile=(bool)info.GetValue("UseTemplateFile",typeof(bool));
				strongNameKeyFile=(string)info.GetValue("StrongNameKeyFile",typeof(string));
				versionNumber=(string)info.GetValue("VersionNumber",typeof(string));
				productName=(string)info.GetValue("ProductName",typeof(string));
				productDesc=(string)info.GetValue("ProductDesc",typeof(string));
				company=(string)info.GetValue("Company",typeof(string));
				copyRight=(string)info.GetValue("CopyRight",typeof(string));
				
			}
			catch(Exception){}
		}
		/// <summary>
		/// Explicit interface implementation, so it is reached only through ISerializable, as the
		/// formatter does. Any exception is swallowed, so values added before it stay in the
		/// stream.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			try
			{
				info.AddValue("CultureInfo",this.culture);
				info.AddValue("InputDirectory",inputDirectory);
				info.AddValue("OutputDirectory",outputDirectory);
				info.AddValue("OutputFileName",outputFileName);
				info.AddValue("TemplateFileName",templateFileName);
				info.AddValue("FrameWorkVersion",frameWorkVersion);
				info.AddValue("DelaySign",delaySign);
				info.AddValue("UseTemplateFile",useTemplateFile);
				info.AddValue("StrongNameKeyFile",strongNameKeyFile);
				info.AddValue("VersionNumber",versionNumber);
				info.AddValue("ProductName",productName);
				info.AddValue("ProductDesc",productDesc);
				info.AddValue("Company",company);
				info.AddValue("CopyRight",copyRight);
			}
			catch(Exception)
			{

			}
		}
		public System.Globalization.CultureInfo Culture
		{
			get
			{
				return this.culture;
			}
			set
			{
				culture=value;
			}
		}
		public string InputDirectory
		{
			get
			{
				return inputDirectory;
			}
			set
			{
				inputDirectory=value;
			}
		}
		public string OutputDirectory
		{
			get
			{
				return outputDirectory;
			}
			set
			{
				outputDirectory=value;
			}
		}
		public string OutputFileName
		{
			get
			{
				return outputFileName;
			}
			set
			{
				outputFileName=value;
			}
		}
		public string TemplateFileName
		{
			get
			{
				return templateFileName;
			}
			set
			{
				templateFileName=value;
			}
		}
		public string FrameWorkVersion
		{
			get
			{
				return frameWorkVersion;
			}
			set
			{
				frameWorkVersion=value;
			}
		}
		public bool DelaySign
		{
			get
			{
				return delaySign;
			}
			set
			{
				delaySign=value;
			}
		}
		public bool UseTemplateFile
		{
			get
			{
				return useTemplateFile;
			}
			set
			{
				useTemplateFile=value;
			}
		}
		public string StrongNameKeyFile
		{
			get
			{
				return strongNameKeyFile;
			}
			set
			{
				strongNameKeyFile=value;
			}
		}
		public string ProductName
		{
			get
			{
				return productName;
			}
			set
			{
				productName=value;
			}
		}
		/// <summary>
		/// Backed by productDesc and stored under the key "ProductDesc", not the property name.
		/// </summary>
		public string ProductDescription
		{
			get
			{
				return productDesc;
			}
			set
			{
				productDesc=value;
			}
		}
		public string Copyright
		{
			get
			{
				return copyRight;
			}
			set
			{
				copyRight=value;
			}
		}
		public string Company
		{
			get
			{
				return company;
			}
			set
			{
				company=value;
			}
		}
		public string VersionNumber
		{
			get
			{
				return versionNumber;
			}
			set
			{
				versionNumber=value;
			}
		}
	}
}
