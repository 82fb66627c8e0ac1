/*
 * Adapts an IProfile to one fixed section. Every entry, data and section call is forwarded to the
 * wrapped profile with m_section, or m_section joined to a subsection by a backslash, passed as
 * the section argument. The principal properties such as AllUsers and CurrentUser wrap the
 * matching profile of the wrapped profile under the same section name. GetSections strips this
 * section's prefix from the names the profile returns. The two readonly fields are the only state.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;

namespace Calbelia.Profile
{
	/// <summary>
	/// One section of a profile: the calls go to the profile with the section (or, for the
	/// subsection forms, "section\subsection") filled in. Nothing is cached, so a new
	/// SingleSectionProfile on the same profile sees what another one wrote.
	/// </summary>
	public class SingleSectionProfile : ISingleSectionProfile
	{
		private readonly IProfile m_profile;
		private readonly string m_section;

		/// <summary>
		/// Neither argument is checked. A null profile fails with a NullReferenceException on the
		/// first forwarded call. A null or empty section makes the subsection forms use the
		/// subsection name on its own.
		/// </summary>
		public SingleSectionProfile(IProfile profile, string section)
		{
			m_profile = profile;
			m_section = section;
		}

		public ProfileId Id { get { return m_profile.Id; } }
		/// <summary>
		/// Setting the encoding changes it on the shared profile, so every wrapper over that
		/// profile sees the change.
		/// </summary>
		public Encoding Encoding { get { return m_profile.Encoding; } set { m_profile.Encoding = value; } }
		public string Section { get { return m_section; } }

		/// <summary>
		/// Each read creates a new wrapper, so two reads give distinct objects over the same
		/// profile and section.
		/// </summary>
		public ISingleSectionProfile AllUsers { get { return new SingleSectionProfile(m_profile.AllUsers, m_section); } }
		public ISingleSectionProfile DefaultUser { get { return new SingleSectionProfile(m_profile.DefaultUser, m_section); } }
		public ISingleSectionProfile CurrentUser { get { return new SingleSectionProfile(m_profile.CurrentUser, m_section); } }
		public ISingleSectionProfile LocalDefaultUser { get { return new SingleSectionProfile(m_profile.LocalDefaultUser, m_section); } }
		public ISingleSectionProfile LocalCurrentUser { get { return new SingleSectionProfile(m_profile.LocalCurrentUser, m_section); } }
		public ISingleSectionProfile LocalMachine { get { return new SingleSectionProfile(m_profile.LocalMachine, m_section); } }

		public object GetValue(string entry) { return m_profile.GetValue(m_section, entry); }
		public string GetValue(string entry, string defaultValue) { return m_profile.GetValue(m_section, entry, defaultValue); }
		public int GetValue(string entry, int defaultValue) { return m_profile.GetValue(m_section, entry, defaultValue); }
		public double GetValue(string entry, double defaultValue) { return m_profile.GetValue(m_section, entry, defaultValue); }
		public bool GetValue(string entry, bool defaultValue) { return m_profile.GetValue(m_section, entry, defaultValue); }

		public void SetValue(string entry, object value) { m_profile.SetValue(m_section, entry, value); }
		public void SetObject(string entry, object value) { m_profile.SetObject(m_section, entry, value); }
		public object GetObject(string entry) { return m_profile.GetObject(m_section, entry); }
		public object GetObject(string entry, object defaultObject) { return m_profile.GetObject(m_section, entry, defaultObject); }

		/// <summary>
		/// Both directions pass only the section name, never a subsection path.
		/// </summary>
		public DataTable Data
		{
			get { return m_profile.GetData(m_section); }
			set { m_profile.SetData(m_section, value); }
		}

		public bool HasEntry(string entry) { return m_profile.HasEntry(m_section, entry); }
		public void RemoveEntry(string entry) { m_profile.RemoveEntry(m_section, entry); }
		public bool HasEntries() { return m_profile.HasEntries(m_section); }
		public string[] GetEntries() { return m_profile.GetEntries(m_section); }
		/// <summary>
		/// With section "Product" and subsection "Window", these forms act on the profile section
		/// "Product\Window".
		/// </summary>
		public bool HasEntry(string subsection, string entry) { return m_profile.HasEntry(GetSubsection(subsection), entry); }
		public void RemoveEntry(string subsection, string entry) { m_profile.RemoveEntry(GetSubsection(subsection), entry); }
		public bool HasEntries(string subsection) { return m_profile.HasEntries(GetSubsection(subsection)); }
		public string[] GetEntries(string subsection) { return m_profile.GetEntries(GetSubsection(subsection)); }

		public bool HasSection() { return m_profile.HasSection(m_section); }
		public void RemoveSection() { m_profile.RemoveSection(m_section); }
		public bool HasSection(string subsection) { return m_profile.HasSection(GetSubsection(subsection)); }
		public void RemoveSection(string subsection) { m_profile.RemoveSection(GetSubsection(subsection)); }

		/// <summary>The subsections of this section, named relative to it.</summary>
		public string[] GetSections() { return GetSections(string.Empty); }

		/// <summary>
		/// Lists the subsections under "section\rootSubSection" and returns their names with this
		/// section's prefix removed.
		/// </summary>
		public string[] GetSections(string rootSubSection)
		{
			// The prefix is this section plus a trailing backslash, such as "Product\" for section
			// "Product", or the empty string when the section is null or empty. Its length is cut
			// from every returned name.
			string prefix = GetSubsection(string.Empty);
			ArrayList sections = new ArrayList();
			// With an empty root the profile is asked about "Product\" itself. A returned
			// "Product\Window" becomes "Window". Each returned name is expected to begin with the
			// prefix, because a shorter name would make Substring throw.
			foreach (string section in m_profile.GetSections(GetSubsection(rootSubSection)))
			{
				sections.Add(section.Substring(prefix.Length));
			}
			return (string[])sections.ToArray(typeof(string));
		}

		/// <summary>"section\subsection", or the subsection alone when the section is empty.</summary>
		private string GetSubsection(string subsection)
		{
			// A null or empty section means the wrapper covers the profile root, so no backslash
			// is prefixed.
			if (m_section == null || m_section.Length == 0)
			{
				return subsection;
			}
			// An empty subsection still gets the backslash: "Product" with "" gives "Product\".
			// GetSections depends on this to build its prefix.
			return m_section + @"\" + subsection;
		}
	}
}
