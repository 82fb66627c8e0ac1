using System;
using System.Collections;
using System.Text;
using Calbelia.Pen.Ink.PlugIns.Metadata;

namespace Calbelia.Pen.Ink.IoTags
{
	/// <summary>
	/// Header configuration.
	/// </summary>
	[Serializable]
	public class HeaderConfiguration
	{
		#region Initialization
		/// <summary>
		/// Simplest constructor
		/// </summary>
		/// <param name="fieldSeparator">Separator to add between fields</param>
		public HeaderConfiguration(string fieldSeparator)
		{
			m_fieldSeparator	= fieldSeparator;
			m_fields			= new ArrayList ();
		}   

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fieldSeparator">Separator to add between fields</param>
		/// <param name="fields">list of fields in the header</param>
		public HeaderConfiguration(string fieldSeparator, FieldConfiguration[] fields)
		{
			m_fieldSeparator	= fieldSeparator;
			// Throws ArgumentNullException when fields is null; the array is copied so later
			// changes to it do not affect this header.
			m_fields			= new ArrayList (fields);
		}   

		/// <summary>
		/// Constructor from IoTag
		/// </summary>
		/// <param name="fieldSeparator">Separator to add between fields</param>
		/// <param name="ioTag">File information</param>
		public HeaderConfiguration(string fieldSeparator, IoTag ioTag) : this (fieldSeparator)
		{
			// A missing tag or field list leaves an empty header rather than failing.
			if (ioTag != null && ioTag.Field != null)
			{
				foreach (IoTagField field in ioTag.Field)
				{
					m_fields.Add (new FieldConfiguration (field));
				}
			}
		}

		#endregion Initialization

		#region implementation of object
		/// <summary>
		/// Override object.ToString: returns the description of the header.
		/// This property is the description of the header.
		/// </summary>
		/// <returns>String description of the header</returns>
		public override string ToString()
		{
			return Description;
		}
		#endregion implementation of object

		/// <summary>
		/// Get the description of the header (read-only property)
		/// </summary>
		public string Description
		{
			get
			{
				StringBuilder sb = new StringBuilder(256);
				foreach(FieldConfiguration field in m_fields)
				{
					// The separator goes only between fields, e.g. "To; Subject" for separator ";"
					// and two fields, never before the first.
					if (sb.Length != 0)
					{
						sb.Append(m_fieldSeparator);	//delimiter
						sb.Append(" ");
					}
					sb.Append(field.Description);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Get the list of fields (read-only property)
		/// </summary>
		public FieldConfiguration[] Fields
		{
			get
			{
				// Returns a fresh array each call, so changing it does not alter the header; use
				// Remove instead.
				return (FieldConfiguration[]) m_fields.ToArray(typeof(FieldConfiguration));
			}
		}

		/// <summary>
		/// Get or set the fields separator
		/// </summary>
		public string FieldSeparator
		{
			get
			{
				return m_fieldSeparator;
			}
			set
			{
				m_fieldSeparator = value;
			}
		}


		/// <summary>
		/// Remove a field
		/// </summary>
		/// <param name="field">field object (can be null)</param>
		public void Remove (FieldConfiguration field)
		{
			m_fields.Remove (field);
		}

		/// <summary>
		/// Update item (with description in new language)
		/// </summary>
		/// <param name="ioTag">Description of tag entry</param>
		/// <returns>Number of updated fields</returns>
		internal int Update (IoTag ioTag)
		{
			int updatedFields = 0;
			// Fields absent from the header are ignored, and header fields not in ioTag keep their
			// old description.
			if ( ioTag.Field != null )
			{
				foreach (IoTagField field in ioTag.Field)
				{
					FieldConfiguration fc = Find (field.Id);
					if (fc != null)
					{
						updatedFields += fc.Update (field);
					}
				}
			}
			return updatedFields;
		}

		private FieldConfiguration Find (string id)
		{
			foreach (FieldConfiguration field in m_fields)
			{
				// First match wins; duplicate ids in the header are never reached past the first.
				if (field.Id == id)
				{
					return field;
				}
			}
			return null;
		}

		string						m_fieldSeparator;   // Fields separator
		ArrayList					m_fields;           // FieldConfiguration list.
	} // class HeaderConfiguration
} // namespace Calbelia.Pen.Ink.IoTags
