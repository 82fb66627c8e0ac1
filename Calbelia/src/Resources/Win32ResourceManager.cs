using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Calbelia.Resources
{
	/// <summary>
	/// Serves the plain files embedded in an assembly under a namespace (images, icons, cursors,
	/// other files as streams) through Win32ResourceSet. A culture's files are those under
	/// "baseName.culture"; a culture without files falls back to its parent's.
	/// </summary>
	public class Win32ResourceManager : ResourceManager
	{
		private readonly Assembly m_assembly;
		private readonly string m_baseName;
		private readonly Hashtable m_sets = new Hashtable();

		public Win32ResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
			m_baseName = baseName;
			m_assembly = assembly;
		}

		protected override ResourceSet InternalGetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents)
		{
			lock (m_sets)
			{
				ResourceSet rs = (ResourceSet)m_sets[culture.Name];
				if (rs != null)
				{
					return rs;
				}
				string baseName = (culture.Name.Length == 0) ? m_baseName : m_baseName + "." + culture.Name;
				rs = new Win32ResourceSet(baseName, m_assembly);
				if (!rs.GetEnumerator().MoveNext())
				{
					rs.Close();
					rs = null;
					if (tryParents && !culture.Equals(CultureInfo.InvariantCulture))
					{
						rs = InternalGetResourceSet(culture.Parent, createIfNotExists, tryParents);
					}
				}
				if (rs != null)
				{
					m_sets[culture.Name] = rs;
				}
				return rs;
			}
		}

		public override void ReleaseAllResources()
		{
			lock (m_sets)
			{
				foreach (ResourceSet rs in new ArrayList(m_sets.Values))
				{
					rs.Close();
				}
				m_sets.Clear();
			}
			base.ReleaseAllResources();
		}
	}
}
