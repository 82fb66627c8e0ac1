using System;
using System.Text;
using Calbelia.Pen.Ink.PlugIns.Metadata;

namespace Calbelia.Pen.Ink.IoTags
{
	/// <summary>
	/// Description of a field for IoTags
	/// </summary>
	[Serializable]
	public class FieldConfiguration
	{
		/// <summary>
		/// Constructor with the field type only
		/// </summary>
		/// <param name="type">field type</param>
		public FieldConfiguration(string type) : this(string.Empty, type, string.Empty)
		{
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="id">field identifiant (null or empty if not relevant)</param>
		/// <param name="type">field type</param>
		/// <param name="description">field description (null or empty if not relevant)</param>
		public FieldConfiguration(string id, string type, string description)
		{
			m_id = id;
			m_type = type;
			m_description = description;
		}

		/// <summary>
		/// Constructor from IoTag
		/// </summary>
		/// <param name="field">field information</param>
		public FieldConfiguration (IoTagField field)
		{
			m_id			= field.Id;
			m_type			= field.Type;
			// The localized description is copied once; a language change needs Update to refresh
			// it.
			m_description	= field.LocalizedDescription;
		}

		/// <summary>
		/// Returns the description of the object
		/// </summary>
		/// <returns>A string describing the object</returns>
		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder(256);
			if (!string.IsNullOrEmpty(m_id))
			{
				sb.AppendFormat("Id = {0}, ", m_id);
			}
			sb.AppendFormat("Type = {0}", m_type);
			if (!string.IsNullOrEmpty(m_description))
			{
				// Note the trailing ", " after the description, so this string always ends with a
				// separator when a description is present.
				sb.AppendFormat(", Description = {0}, ", m_description);
			}
			return sb.ToString();
		}


		/// <summary>
		/// Get the identifiant (read-only)
		/// </summary>
		public string Id { get { return m_id;}}

		/// <summary>
		/// Get the field type (read-only)
		/// </summary>
		public string Type { get { return m_type;} }

		/// <summary>
		/// Get the field description (read-only)
		/// </summary>
		public string Description { get { return m_description;} }

		/// <summary>
		/// Update item (with description in new language)
		/// </summary>
		/// <param name="field">UI tag field entry</param>
		/// <returns>Number of updated fields</returns>
		internal int Update (IoTagField field)
		{
			string description = field.LocalizedDescription;
			if (description != m_description)
			{
				m_description = description;
				return 1;
			}
			return 0;
		}


		string m_id;
		string m_type;
		/// <summary>
		/// The description is not serialized, so after deserialization it is null until Update
		/// restores it for the current language.
		/// </summary>
		[NonSerialized]
		string m_description;
	} // class FieldConfiguration
} // namespace Calbelia.Pen.Ink.IoTags
