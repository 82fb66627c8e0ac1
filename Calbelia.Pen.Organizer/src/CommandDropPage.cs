using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// command for performing  drop operation on the filmstrip.
	/// </summary>
	public class CommandDropPage : AbstractCommand
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tag">Command Tag</param>
		/// <param name="controller"> Instance of document grouping view</param>
		public CommandDropPage(string tag, IDocumentGroupingView controller) : base(tag)
		{
			m_controller=controller;
		}

		public override void SetUp(object commandArgs)
		{
			// Arguments of any other type are ignored, leaving the previous pages and position in
			// place.
			if(commandArgs is DropPageArgs)
			{
				DropPageArgs dp = commandArgs as DropPageArgs;
				m_pages = dp.pages;
				m_insertAt = dp.insertAt;
			}
		}

		/// <summary>
		/// Execute method for this user command.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		public override void Execute(object sender, EventArgs e)
		{
			// With no pages, DropOccured is left unchanged.
			if(m_pages==null || m_pages.Length==0)
			{
				return;
			}
			// Inserting in reverse at one index keeps the dragged order: A,B,C at 2 inserts C,
			// then B, then A, giving A,B,C.
			for( int i=m_pages.Length-1; i>=0 ; i-- )
			{
				// Clones are inserted so the originals stay distinct objects that the drag command
				// can find and remove on a move.
				IPage page = (IPage)m_pages[i].Clone();

				m_controller.InsertPage( page, m_insertAt );
			}
			// Tells the drag command the drop landed in this strip so it reselects the dropped
			// page, and with which effect (Mono's DoDragDrop returns None).
			m_controller.FilmStrip.DropOccured=true;
			m_controller.FilmStrip.DropEffect=((DragEventArgs)e).Effect;
		}
	
		/// <summary>
		/// Protected members
		/// </summary>
		protected IDocumentGroupingView m_controller; //  @cdp.dep
		protected IPage[] m_pages; //  @pd.dep
		protected int m_insertAt;
	}
}
