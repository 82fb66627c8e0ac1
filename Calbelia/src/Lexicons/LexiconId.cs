namespace Calbelia.Lexicons
{
	using System;
	using System.IO;
	
	using Calbelia.Diagnostics.DesignByContract;

	/// <summary>
	/// The set of properties that describe the lexicon's address
	/// </summary>
	public class LexiconId
	{
		private string		m_path			= string.Empty;
		private string		m_name			= string.Empty;
		private LexiconType	m_type;	
		private LexiconOwner m_owner;
			
		/// <summary>
		/// the constructor of the Lexicon Id
		/// </summary>
		/// <param name="path">the physical location of the lexicon</param>
		/// <param name="name">the name of the lexicon</param>
		/// <param name="type">the type of lexicon (static or dynamic)</param>
		/// <param name="owner">the owner of the lexicon (System or User)</param>
		public LexiconId(LexiconType type, LexiconOwner owner, string path, string name)
		{
			Require.IsNotEmpty(path, "path");
			Require.IsNotEmpty(name, "name");

			Type						= type;
			Owner						= owner;
			Path						= path;
			Name						= name;
		}
		/// <summary>
		/// ToString override
		/// </summary>
		/// <returns>The string containing its values</returns>
		public override string ToString()
		{
			return string.Format(
				"({0}, {1}, {2}, {3})",
				Type, Owner, Path, Name);
		}
		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj">the other LexiconId</param>
		/// <returns>True if same of false</returns>
		public override bool Equals(Object obj)
		{
			Require.IsNotNull(obj,			"obj");
			if (! (obj is LexiconId))		return false;
			return Equals(obj as LexiconId);
		}
		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj">the other LexiconId</param>
		/// <returns>True if same of false</returns>
		public bool Equals(LexiconId obj)
		{
			Require.IsNotNull(obj,			"obj");

			// Equality compares all four fields with ordinal, case-sensitive string checks on Path
			// and Name.
			return	! Object.ReferenceEquals(obj, null) &&
					Type.Equals(obj.Type) &&
					Owner.Equals(obj.Owner) &&
					Path.Equals(obj.Path) &&
					Name.Equals(obj.Name); 
		}
		/// <summary>
		/// HashCode override
		/// </summary>
		public override int GetHashCode()
		{
			// Based on the same four fields as Equals, through the ToString text.
			return ToString().GetHashCode();
		}
		/// <summary>
		/// Check/Fix LexiconType
		/// </summary>
		public LexiconType Type
		{
			get							{ return m_type; }
			set							{ m_type = value; }
		}
		/// <summary>
		/// Check/Fix LexiconOwner
		/// </summary>
		public LexiconOwner Owner
		{
			get							{ return m_owner; }
			set							{ m_owner = value; }
		}
		/// <summary>
		/// Check/Fix Path
		/// </summary>
		public string Path
		{
			get							{ return m_path; }
			set
			{
				Require.IsNotEmpty(value, "value");
				m_path = value;
			}
		}
		/// <summary>
		/// Check/Fix Name
		/// </summary>
		public string Name
		{
			get							{ return m_name; }
			set
			{
				Require.IsNotEmpty(value, "value");
				m_name = value;
			}
		}
	}
}
