// The desktop-search host's part for the indexer (Calbelia.Pen.Gds): the host cannot be had here, so this program does
// what it does with files. It finds the component its installer registered (the stand-in's registration and
// the class and code base in the registry), creates it, hands it each file of a registered extension with
// the host's event factory (the GdsLib stand-in's), and prints what the stand-in added to its index. A file
// the component fails on is reported with the error the component throws.
// Usage: GdsExample <file.pen>...
using System;
using System.IO;
using System.Reflection;
using GdsLib;
using Microsoft.Win32;

namespace Calbelia.Pen.Gds.Example
{
	public static class GdsExample
	{
		/// <summary>The id the indexer registers with: its class name, also its ProgID.</summary>
		private const string Component = "Calbelia.Pen.Gds.Indexer";

		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("Usage: GdsExample <file.pen>...");
				return 2;
			}
			string registration = Store.RegistrationFile(Component);
			if (!File.Exists(registration))
			{
				Console.Error.WriteLine("{0} is not registered: run its installer first.", Component);
				return 1;
			}
			string registered = File.ReadAllText(registration);
			string clsid = (string)Registry.ClassesRoot.OpenSubKey(Component + @"\CLSID").GetValue(string.Empty);
			RegistryKey server = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32");
			DGoogleDesktopSearchFileNotify component = (DGoogleDesktopSearchFileNotify)Assembly.LoadFrom((string)server.GetValue("CodeBase")).CreateInstance((string)server.GetValue("Class"));

			int status = 0;
			foreach (string arg in args)
			{
				string file = Path.GetFullPath(arg);
				if (registered.IndexOf("Extension: " + Path.GetExtension(file).TrimStart('.') + Environment.NewLine) < 0)
				{
					Console.WriteLine("{0}: not indexed, no component registered its extension", file);
					continue;
				}
				long before = File.Exists(Store.IndexFile) ? new FileInfo(Store.IndexFile).Length : 0;
				try
				{
					component.HandleFile(file, new GoogleDesktopSearchEventFactory());
				}
				catch (Exception e)
				{
					Console.WriteLine("{0}: not indexed: {1}: {2}", file, e.GetType().Name, e.Message);
					status = 1;
					continue;
				}
				using (FileStream index = File.OpenRead(Store.IndexFile))
				{
					index.Position = before;
					Console.Write(new StreamReader(index).ReadToEnd());
				}
			}
			return status;
		}
	}
}
