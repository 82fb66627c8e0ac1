using System;
using System.IO;
using System.Xml.Schema;
using System.Reflection;

using Calbelia.IO;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Resources;
using Calbelia.Xml;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// A class to store the configuration of the plug-ins' framework runtime.
	/// </summary>

	public sealed class Configuration
	{
		#region Attributes

		[NonSerialized] private static IResourceTable m_resources;

		#endregion // Attributes

		#region Construction

		/// <summary>
		/// Initialize a new instance of the Configuration class.
		/// </summary>

		public Configuration() {}

		/// <summary>
		/// Initialize the static attibutes of the Configuration class.
		/// </summary>

		static Configuration() 
		{
			// Loaded once per application domain from the resources embedded in this assembly.
			m_resources = Calbelia.Resources.ResourceTable.Get(Assembly.GetExecutingAssembly());
		}

		#endregion // Construction

		#region API

		/// <summary>
		/// The environment resources.
		/// </summary>
	
		public static IResourceTable Resources
		{
			get { return m_resources; }
		}

		#endregion // API

		#region Nested type

		#region Plug-ins Platform

		/// <summary>
		/// A nested class to store the runtime configuration of the platform.
		/// </summary>

		public sealed class Platform
		{
			#region API

			/// <summary>
			/// Return the name of application domain which will execute the plug-in
			/// </summary>
			/// <param name="plugInId">id of the plug-in</param>
			/// <returns>String, name of application domain</returns>
			public static string PlugInsAppDomainName(string plugInId)
			{
				Require.IsNotNull(plugInId, "plugInId");

				// One domain name per plug-in id, for example "PlugInsAppDomain[Foo]".
				return "PlugInsAppDomain[" + plugInId + "]";
			}

			/// <summary>
			/// The path of your cache folder.
			/// </summary>
			public static string CachePath(string applicationBase)
			{
				return PathServices.ForceDirectory(applicationBase) + "Cache";
			}

			#endregion // API
		}
		#endregion // CalbeLia PlugIns Platform

		#region CalbeLia PlugIns

		/// <summary>
		/// A nested class to store plug-in configurations.
		/// </summary>

		public sealed class PlugIns
		{
			#region Constant

			/// <summary>
			/// The name of the plug-ins folder.
			/// </summary>
			
			public const string FolderName = "PlugIns";

			/// <summary>
			/// The path relative to the application directory.
			/// </summary>
			
			public const string RelativePathToApplicationDirectory = "PlugIns";
			
			/// <summary>
			/// The path relative to the application directory.
			/// </summary>
			
			public const string ApplicationDirectoryRelativePath = "..\\..";

			/// <summary>
			/// The extension of the library file.
			/// </summary>
			
			public const string FileExtension = ".dll";

			/// <summary>
			/// The name of the manifest.
			/// </summary>
			
			public const string ManifestName = "PlugIn.xml";

			/// <summary>
			/// The name of the properties file.
			/// </summary>
			
			public const string PropertiesName = "PlugIn.resx";

			/// <summary>
			/// The prefix to identify localized strings.
			/// </summary>
			
			public const string LocalizedStringPrefix = "%";

			/// <summary>
			/// The private assembly name..
			/// </summary>
			
			public const string PlugInAssemblyName = "Ixsavel.PlugIns";
			
			/// <summary>
			/// The namespace for all private class of the plugin.
			/// </summary>
			
			public const string PlugInNameSpace = "Calbelia.PlugIns";

			/// <summary>
			/// The name of the class which is providing the coherence between user plugin object running 
			/// in plugin appdomain and the environment.
			/// </summary>
			
			public const string PlugInProxyClassName = PlugInNameSpace + ".Core.Runtime.PlugInProxy";

			#endregion // Constant

			#region API

			/// <summary>
			/// The path of your plug-in folder.
			/// </summary>
			/// <param name="currentDirectory">where the current directory is located</param>
			/// <returns>The path of your product folder.</returns>
			
			public static string FolderPath(string currentDirectory)
			{
				// Unlike the other path helpers, the result ends with a backslash.
				return PathServices.ForceDirectory(currentDirectory) + FolderName + '\\';
			}

			/// <summary>
			/// The path of your plug-in manifest file.
			/// </summary>
			/// <param name="plugInDirectoryPath">your plug-in folder path</param>
			/// <returns>The path of your plug-in manifest file.</returns>
			
			public static string PlugInManifestPath(string plugInDirectoryPath)
			{
				return PathServices.ForceDirectory(plugInDirectoryPath) + ManifestName;
			}

			/// <summary>
			/// The path of your plug-in dynamic library.
			/// </summary>
			/// <param name="plugInDirectoryPath">your plug-in folder path</param>
			/// <param name="plugInId">the id of your plug-in</param>
			/// <returns>The path of your plug-in dynamic library.</returns>

			public static string PlugInDllPath(string plugInDirectoryPath, string plugInId)
			{
				// The library file is named after the plug-in id, for example id "Foo" gives
				// "...\\Foo.dll".
				return PathServices.ForceDirectory(plugInDirectoryPath) + plugInId + FileExtension;
			}

			/// <summary>
			/// Return the command name on a given class.
			/// </summary>
			/// <param name="className">The name of the Class.</param>
			/// <returns>String, return the Run Command name.</returns>
			
			public static string RunCommandNameForClass(string className)
			{
				Require.IsNotEmpty(className, "className");
				return className;
			}
			
			/// <summary>
			/// Return the command name on a given class to get the tab control.
			/// </summary>
			/// <param name="className">The name of the Class.</param>
			/// <returns>String, return the Run Command name.</returns>

			public static string TabControlRunCommandNameForClass(string className)
			{
				Require.IsNotEmpty(className, "className");
				return string.Format("{0}.{1}", className, "TabControl");
			}

			#endregion // API

			#region Resources

			/// <summary>
			/// Return the xml schema associated to your plug_in manifest file.
			/// </summary>

			public static XmlSchema ManifestSchema
			{
				get 
				{
					// The schema is read from the embedded resources on every access, not cached.
					Stream reader = (Stream)Configuration.Resources.GetObject("PlugIn.xsd");
					return XmlServices.GetSchema(reader);
				}
			}

			#endregion // Resources
		}

		#endregion // CalbeLia PlugIns

		#endregion // Nested type
	}
}
