using System;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Calbelia.Resources
{
    /// <summary>
    /// Resource set over an assembly's embedded manifest resources. Entries are found at
    /// construction but each object is only loaded on first request, then cached in Table.
    /// </summary>
    public class Win32ResourceSet: System.Resources.ResourceSet
	{
		private Assembly m_assembly;
		private string m_baseName;
		private Hashtable m_caseInsensitiveTable = null;

		public Win32ResourceSet(string baseName, System.Reflection.Assembly assembly)
		{
			m_assembly = assembly;
			// The trailing dot makes the prefix test match whole name segments. With base
			// "App.Images", the resource "App.Images.Open.bmp" is keyed as "Open.bmp".
			m_baseName = baseName + '.';
			
			// This must run before Table is seeded, because the seed loop reads this table's
			// values.
			CreateCaseInsensitiveTable();
			
			// Register every known resource name, not yet loaded
			foreach (string resourceName in m_caseInsensitiveTable.Values)
				Table[resourceName] = null;
		}

		protected override void Dispose(bool disposing)
		{
			// Loaded bitmaps, icons, cursors and metafiles hold native handles, so they are
			// released here rather than left to finalizers.
			if (disposing)
			{
				if (Table != null)
				{
					foreach (object o in Table.Values)
					{
						// Dispose of all IDisposable resources
						if (o != null && o is IDisposable)
							((IDisposable) o).Dispose();
					}
					Table.Clear();
				}
				// Dropping the name map means any case-insensitive lookup after disposal fails.
				m_caseInsensitiveTable = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Left empty on purpose: resources are read lazily in GetObject, not all at once.
		/// </summary>
		protected override void ReadResources()
		{
			// Do nothing;
		}

		public override string GetString(string resourceId)
		{
			return GetString(resourceId, false);
		}

		public override string GetString(string resourceId, bool ignoreCase)
		{
			// This set holds only binary objects, so every string request throws, with or without
			// ignoreCase.
			throw new InvalidOperationException("No Win32 string resource");
		}

		public override object GetObject(string resourceId)
		{
			return GetObject(resourceId, false);
		}

		public override object GetObject(string resourceId, bool ignoreCase)
		{
			// Without ignoreCase the id must match the embedded name exactly, including case. With
			// it, an unknown name maps to null.
			resourceId = ignoreCase ? GetCaseInsensitiveResourceId(resourceId) : resourceId;

			// A null or unknown id returns null rather than throwing.
			if (resourceId == null || !Table.ContainsKey(resourceId))
				// Cannot retrieve
				return null;

			// Already retrieved
			object o = Table[resourceId];
			// A null entry means the resource is known but not loaded yet, so a cached null is
			// never returned as a hit.
			if (o != null)
				return o;

			// Get resource stream from assembly
			string nameResource = m_baseName + resourceId;
			Stream stream = m_assembly.GetManifestResourceStream(nameResource);
			// The name is dropped from both maps, so later lookups fail quickly instead of probing
			// the assembly again.
			if (stream == null)
			{
				// Assembly does not contain resource
				Table.Remove(resourceId);
				m_caseInsensitiveTable.Remove(resourceId.ToLower());
				return null;
			}
					
			// Get resource extension
			string ext = Path.GetExtension(resourceId).ToLower();
			
			try {
				// Any other extension leaves o null, so the entry stays unloaded: the stream itself
				// is returned and a new one is opened on the next call.
				switch (ext)
				{
				case ".bmp": o = new Bitmap(stream); break;
				case ".cur": o = new System.Windows.Forms.Cursor(stream); break;
				case ".ico": o = new System.Drawing.Icon(stream); break;
				case ".jpg": case ".png": case ".gif": o = Image.FromStream(stream); break;
				case ".emf": o = new Metafile(stream); break;
				}
			}
			finally
			{
				// This runs in finally, so if a constructor throws, null is stored and the next
				// call tries again.
				Table[resourceId] = o; // Store the loaded object
			}
			return (o != null) ? o : stream;
		}

		private void CreateCaseInsensitiveTable()
		{
			m_caseInsensitiveTable = new Hashtable();
			// Create a lookup table to retrieve resource names in in a case-insensitive way
			// (like Winforms Resourcemanager)
			// 
			// Table is stored as (lowercase, matchedcase)			

			// CASE INSENSITIVE
			CompareInfo invariant = CultureInfo.InvariantCulture.CompareInfo;
			// Names ending in ".resources" are compiled resource tables, not standalone images, so
			// they are skipped.
			string[] assemblyResources = m_assembly.GetManifestResourceNames();
			
			foreach (string source in assemblyResources)
				if (!invariant.IsSuffix(source, ".resources", CompareOptions.IgnoreCase)
					&& invariant.IsPrefix(source, m_baseName))
					// Only retrieve resources for this ResourceSet (ie: localized set)
				{
					string remainder = source.Substring(m_baseName.Length);
					// If two names differ only by case, the later one wins in case-insensitive
					// lookups.
					m_caseInsensitiveTable[remainder.ToLower()] = remainder;
				}
		}

		private string GetCaseInsensitiveResourceId(string resourceId)
		{
			string resourceIdLower = resourceId.ToLower();
			if (!m_caseInsensitiveTable.ContainsKey(resourceIdLower))
				return null;

			return (string) m_caseInsensitiveTable[resourceIdLower];
		}
	} // Win32ResourceSet
} // Calbelia.Resources
