using System;
using System.Runtime.Serialization;

namespace Satellite_DLLs
{
	/// <summary>
	/// Lets the formatter read only the types that a saved project holds: the Properties, their
	/// culture and the two string lists. Any other type in the file stops the read.
	/// </summary>
	public class ProjectBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			string name = new System.Reflection.AssemblyName(assemblyName).Name;
			if((name == "mscorlib" && (typeName.StartsWith("System.Globalization.") || typeName == "System.Collections.ArrayList")) ||
				(name == "System" && typeName == "System.Collections.Specialized.StringCollection") ||
				(name == typeof(Properties).Assembly.GetName().Name && typeName == typeof(Properties).FullName))
			{
				// The formatter binds the type itself.
				return null;
			}
			throw new SerializationException(typeName + " is not part of a project file.");
		}
	}
}
