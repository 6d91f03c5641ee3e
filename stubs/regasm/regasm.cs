// Stand-in for the .NET Framework's COM registration tool, which Mono lacks. For an assembly path it
// records each public class marked ComVisible(true) under HKEY_CLASSES_ROOT by its full name;
// with /unregister it removes those keys.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

class regasm
{
	static void Main(string[] args)
	{
		bool unregister = args[0] == "/unregister";
		Assembly asm = Assembly.LoadFrom(args[args.Length - 1]);
		foreach (Type type in asm.GetExportedTypes())
		{
			ComVisibleAttribute visible = (ComVisibleAttribute)Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute), false);
			if (type.IsClass && visible != null && visible.Value)
			{
				if (unregister)
				{
					Registry.ClassesRoot.DeleteSubKeyTree(type.FullName, false);
				}
				else
				{
					Registry.ClassesRoot.CreateSubKey(type.FullName).SetValue("", asm.FullName);
				}
			}
		}
	}
}
