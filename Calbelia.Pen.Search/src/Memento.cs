/*
 * Holds the criteria panel's saved settings: recent file-name patterns, recent searched texts and
 * whether the panel is expanded. Each is a public read-write property so that XmlSerializer can
 * round-trip the whole object.
 */
using System;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Rassemble les paramètres à sauvegarder pour le CriteriaPanel.
	/// </summary>
	[Serializable]
	public class Memento
	{
		/// <summary>
		/// Starts as an empty array, not null, so a fresh Memento gives empty lists.
		/// </summary>
		private string [] m_lastSearchedFileNamePatterns = new string [0];
		private string [] m_lastSearchedTexts = new string [0];
		private bool m_isExpanded = false;

		public string [] LastSearchedFileNamePatterns
		{
			get {return m_lastSearchedFileNamePatterns;}
			set {m_lastSearchedFileNamePatterns = value;}
		}
		public string [] LastSearchedTexts
		{
			get {return m_lastSearchedTexts;}
			set {m_lastSearchedTexts = value;}
		}
		public bool IsExpanded
		{
			get {return m_isExpanded;}
			set {m_isExpanded = value;}
		}
	}
}
