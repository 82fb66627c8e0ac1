using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// command dragging pages in the filmstrip.
	/// </summary>
	public class CommandDragPage : AbstractCommand
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tag">Command Tag</param>
		/// <param name="controller"> Instance of document grouping view</param>
		public CommandDragPage(string tag, IDocumentGroupingView controller ) : base(tag)
		{
			m_controller = controller;
		}
		
		/// <summary>
		/// Checks whether command is runnable.
		/// </summary>
		public override bool Runnable
		{
			get
			{
				// Runnable only with at least one selected page; SetUp and Execute rely on a
				// non-empty selection.
				return ( m_controller.FilmStrip.SelectedPages.Length > 0 );
			}
		}

		public override void SetUp(object commandArgs)
		{
			// The selection is captured here, so selection changes during the drag do not alter
			// what is dragged or removed.
			m_draggedPages = new DraggedPages();
			m_draggedPages.Pages = m_controller.FilmStrip.SelectedPages;
		}

		/// <summary>
		/// Execute method for this user command.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		public override void Execute(object sender, EventArgs e)
		{
			IPage activeTargetPage=null;
			// These flags tell the drop context the drag began in this strip, which changes the
			// modifier keys' meaning. They also report whether the drop landed here.
			m_controller.FilmStrip.DropOccured=false;
			m_controller.FilmStrip.DragDropInitiated = true;

			DragDropEffects effect = DragDropEffects.All;
			//When dragging all the pages in the filmstrip set the drop effect only to copy,
			//since moving them would leave the filmstrip empty.
			if(m_draggedPages.Pages.Length >= m_controller.FilmStrip.AllPages.Length)
			{
				effect=DragDropEffects.Copy;
			}
			
			// Blocks until the drop completes or is cancelled and returns the effect the target
			// chose.
			effect = m_controller.FilmStrip.DoDragDrop(m_draggedPages, effect);
			if(m_controller.FilmStrip.DropOccured)
			{
				effect = m_controller.FilmStrip.DropEffect;
				// The target page is remembered as an object, not an index, because a move's
				// removals below shift indexes.
				activeTargetPage=m_controller.FilmStrip.SelectedPages[m_controller.FilmStrip.SelectedPageIndexes.Length-1];
			}
			if(effect==DragDropEffects.Move)
			{
				// Each original's index is looked up afresh, since the inserted clones and earlier
				// removals shift positions.
				for( int i=m_draggedPages.Pages.Length-1; i>=0 ; i-- )
				{
					int index = m_controller.FilmStrip.GetPageIndex( m_draggedPages.Pages[i] );
					m_controller.RemovePage( index );
				}
			}
			if(m_controller.FilmStrip.DropOccured)
			{
				// Reselects only the remembered page at its position after the removals.
				int activePageIndex = m_controller.FilmStrip.GetPageIndex(activeTargetPage );
				m_controller.FilmStrip.SelectedPageIndexes = new int [] { activePageIndex };
			}
			// Both flags are cleared so a later drag from outside is not treated as one started
			// here.
			m_controller.FilmStrip.DropOccured=false;
			m_controller.FilmStrip.DragDropInitiated = false;
		}

		/// <summary>
		/// Protected members
		/// </summary>
		protected IDocumentGroupingView m_controller; //  @cdp.dep
		protected DraggedPages m_draggedPages; //  @pd.dep	
	}
}
