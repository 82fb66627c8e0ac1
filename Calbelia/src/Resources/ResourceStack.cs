using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Calbelia.Resources.Core;

namespace Calbelia.Resources
{
	/// <summary>
	/// The resources of an assembly (or of a set of content files) with brand tables pushed over
	/// them: a lookup tries the last pushed brand first and the base table last, so a brand's
	/// entry overrides the base one of the same name.
	/// </summary>
	/// <remarks>
	/// A brand's resources are files beside the base ones whose names carry the brand before the
	/// extension: for the brand "Acme", the embedded "Ns.Strings.resources" of the assembly
	/// "Ns" is overridden by "Strings.Acme.resx" in the assembly's folder, a content file
	/// "Images\Logo.png" by "Images\Logo.Acme.png". An empty brand pushes nothing.
	/// </remarks>
	public class ResourceStack : ChainedResources
	{
		private readonly AbstractResources m_base;
		private readonly string m_rootNameSpace;
		private readonly string m_name;
		private readonly string m_rootDir;
		private readonly string[] m_relPaths;

		/// <summary>The resources embedded in the assembly; manageTypedResources also serves
		/// those of its forms and other classes.</summary>
		public ResourceStack(Assembly assembly, bool manageTypedResources)
			: base(manageTypedResources, false)
		{
			m_base = new RealEmbeddedResources(null, assembly, manageTypedResources, false);
			m_rootNameSpace = RealEmbeddedResources.GetName(assembly);
			m_name = m_rootNameSpace;
			m_rootDir = Path.GetDirectoryName(assembly.Location) + Path.DirectorySeparatorChar;
			m_relPaths = GetRelPaths(assembly, m_rootNameSpace);
			Tables.Add(m_base);
		}

		/// <summary>The content files (.resx and plain files) at relPaths under rootDir.</summary>
		public ResourceStack(string rootNameSpace, string name, string rootDir, string[] relPaths)
			: base(false, false)
		{
			m_base = new RealContentResources(rootNameSpace, name, rootDir, relPaths, false);
			m_rootNameSpace = rootNameSpace;
			m_name = name;
			m_rootDir = rootDir;
			m_relPaths = relPaths;
			Tables.Add(m_base);
		}

		public override string Name
		{
			get { return m_base.Name; }
		}

		/// <summary>The table under every pushed brand.</summary>
		public IResourceTable BaseTable
		{
			get { return m_base; }
		}

		public void Push(string brand)
		{
			if (brand == null || brand.Length == 0)
			{
				return;
			}
			AbstractResources table = new RealContentResources(m_rootNameSpace, m_name, m_rootDir, m_relPaths, brand, IgnoreCase);
			Tables.Insert(0, table);
		}

		/// <summary>
		/// The content paths that can override the embedded resources: "Sub.Strings.resx" for
		/// "Root.Sub.Strings.resources", "Icons.App.ico" for "Root.Icons.App.ico".
		/// </summary>
		private static string[] GetRelPaths(Assembly assembly, string rootNameSpace)
		{
			ArrayList relPaths = new ArrayList();
			const string Extension = ".resources";
			foreach (string manifestName in assembly.GetManifestResourceNames())
			{
				string relPath = manifestName;
				if (relPath.StartsWith(rootNameSpace + "."))
				{
					relPath = relPath.Substring(rootNameSpace.Length + 1);
				}
				if (relPath.EndsWith(Extension))
				{
					relPath = relPath.Substring(0, relPath.Length - Extension.Length) + ".resx";
				}
				relPaths.Add(relPath);
			}
			return (string[])relPaths.ToArray(typeof(string));
		}
	}
}
