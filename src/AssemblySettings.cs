/*
 * Reads key/value settings from an XML file named after an assembly's code base plus ".config".
 * The first assemblySettings element is turned into a dictionary by DictionarySectionHandler. The
 * indexer looks keys up in that dictionary and returns an empty string when the key, the file or
 * the section is missing.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;


namespace UniDataSpaceInterface
{
	public class AssemblySettings
	{
		private IDictionary settings;

		/// <summary>
		/// NoInlining keeps this constructor in its own stack frame, so GetCallingAssembly reports
		/// the assembly that called it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblySettings() : this(Assembly.GetCallingAssembly())
		{
		}
		
		public AssemblySettings(Assembly asm)
		{
			settings = GetConfig(asm);
		}
		
		public string this[string key]
		{
			get
			{
				string s = null;
				if (settings != null) { s = settings[key] as string; }
				return s != null ? s : "";
			}
		}

		public static IDictionary GetConfig()
		{
			return GetConfig(Assembly.GetCallingAssembly());
		}
		
		public static IDictionary GetConfig(Assembly asm)
		{
			try
			{
				string location = asm.CodeBase + ".config" ;
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				using (XmlTextReader reader = new XmlTextReader(location))
				{
					reader.XmlResolver = null;
					document.Load(reader);
				}
				XmlNodeList elements = document.GetElementsByTagName ("assemblySettings");
				foreach (XmlNode e in elements)
				{
					if (e.LocalName == "assemblySettings")
					{
						System.Configuration.DictionarySectionHandler sectionHandler = new System.Configuration.DictionarySectionHandler();
						return (IDictionary) sectionHandler.Create(null, null, e);
					}
				}
			}
			catch
			{
			}
			// Reached when loading or parsing fails (the empty catch swallows it) or when no
			// assemblySettings element exists.
			return null;
		} 

	}
}
