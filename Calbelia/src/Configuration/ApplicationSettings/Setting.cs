/*
 * Holds a setting's Guid identifier and its value, both fixed by the constructor and exposed
 * read-only.
 */
using System;

namespace Calbelia.Configuration.ApplicationSettings
{
	public class Setting
	{
		#region Constructors
		public Setting(System.Guid id, object val)
		{
			m_id = id;
			m_value = val;
		}
		#endregion Constructors

		#region Public Properties
		public System.Guid Id
		{
			get{return m_id;}
		}

		public object Value
		{
			get {return m_value;}
		}
		#endregion Public Methods

		#region Private Fields
		System.Guid m_id;
		object m_value;
		#endregion Private Fields
	}
}
