#region Using Directives

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Applies shortcuts from the preferences to a document
	/// </summary>
	public class ShortcutInterpreter
	{
		#region Fields
		private string[] m_aliases;
		private string[] m_data;
		#endregion

		#region Constructor

		/// <summary>
		/// Builds an accessor
		/// </summary>
		public ShortcutInterpreter()
		{
			LoadShortcuts();
		}
		#endregion

		#region public
		/// <summary>
		/// Apply a set of shortcust to a document
		/// </summary>
		/// <param name="document"></param>
		public void Apply( IDocument document )
		{
			Require.IsNotNull( document, "document" );

			// Perform shortcut matching only on final documents
			if( !document.Properties.Lss.IsDone )
			{
				return;
			}

			// Alias and data arrays are index-aligned by LoadShortcuts, so m_data[i] is the
			// expansion of m_aliases[i].
			for( int i = 0; i < m_aliases.Length; i++ )
			{
				// Case-insensitive whole-value match on the recipient; only the first matching
				// alias is applied.
				if( document.Properties.Lss.To.ToUpper().CompareTo( m_aliases[ i ].ToUpper() ) == 0 )
				{
					document.Properties.Lss.To = m_data[ i ];

					return;
				}
			}
		}
		#endregion

		#region protected

		/// <summary>
		/// Load the shortcuts fromt he preferences
		/// </summary>
		protected void LoadShortcuts()
		{
			// Shortcuts are read once per instance; a new interpreter is needed to pick up changed
			// preferences.
			m_aliases = Configuration.SoftwareConfiguration.Shortcuts;
			m_data = new string[ m_aliases.Length ];

			int index = 0;

			foreach( string alias in m_aliases )
			{
				m_data[ index++ ] = Configuration.SoftwareConfiguration.GetShortcut( alias );
			}
		}

		#endregion
	}
}
