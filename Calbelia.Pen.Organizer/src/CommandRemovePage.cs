using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Command removing one or more pages in the filmstrip.
	/// </summary>
	public class CommandRemovePage : AbstractCommand
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="commandName">Command Name.</param>
		/// <param name="controller">Control hosting the filmstrip.</param>
		public CommandRemovePage ( string commandName, IDocumentGroupingView controller ) : base ( commandName )
		{
			m_controller = controller;
		}

		/// <summary>
		/// Checks wheter command is runnable or not.
		/// </summary>
		public override bool Runnable
		{
			get
			{
				// Not runnable until both a recipient folder and a recipient document are set.
				if( m_controller.RecipientFolderPath == null ||  m_controller.RecipientDocumentPath == null )
				{
					return false;
				}
				// At least one page must remain: with 3 pages and 3 selected the command is not
				// runnable. With nothing selected it is runnable but removes nothing.
				return (m_controller.FilmStrip.AllPages.Length > m_controller.FilmStrip.SelectedPageIndexes.Length);
			}
		}

		public override void SetUp(object commandArgs)
		{
			// Indexes are copied and sorted ascending so Execute can remove from the highest down.
			m_indexes = new System.Collections.ArrayList( m_controller.FilmStrip.SelectedPageIndexes );
			m_indexes.Sort();
		}

		/// <summary>
		/// Execute metod for this user command.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Removing the highest index first keeps lower indexes valid: for {1,3}, removing 3
			// first leaves 1 still naming the same page.
			for( int i=m_indexes.Count-1; i>=0 ; i-- )
			{
				m_controller.RemovePage( (int)m_indexes[i] );
			}
		}
		
		/// <summary>
		/// Protected members.
		/// </summary>
		protected System.Collections.ArrayList m_indexes;
		protected IDocumentGroupingView m_controller = null;
	}
}
