using System;
using Calbelia.CommandManagement;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Handles selections made with the Rectangle or Lasso tool, as a command that can be undone.
	/// It needs no SetUp: Execute reads the region that the control has gathered, saves the
	/// previous selection, and runs the region selection. It then clears both the region and the
	/// lasso path, whatever the outcome. The Ctrl rule is the same as for point selection, and Undo
	/// and Redo reassign the stored Selection objects.
	/// </summary>
	public class CommandSelectRegion : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private Selection m_previousSelection;
		private Selection m_selection;
		#endregion

		public CommandSelectRegion(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}

		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				if(m_pageControl.DrawingManager == null)
					return false;

				// Rectangle or lasso selection tool is active ?
				return (m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Rectangle)
					|| (m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Lasso) ;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Holds only for Ctrl on its own; Ctrl+Shift is treated as a plain selection that
			// replaces the current one.
			bool multiSelect = Control.ModifierKeys == Keys.Control;

			// If Multiselect (Ctrl key) is active, need to keep a copy of the previous selection to include new one
			if(multiSelect)
			{
				m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
			}
			else
			{
				// Without multiselect the current object is kept by reference, so Undo relies on
				// SelectRegion leaving that object as it was.
				m_previousSelection = m_pageControl.DrawingManager.Selection;
			}

			bool foundSomething = m_pageControl.DrawingManager.SelectRegion(m_pageControl.SelectedRegion, multiSelect);

			// Cleared even when nothing was found, so the next drag starts from an empty region
			// and path.
			m_pageControl.SelectedRegion.MakeEmpty();
			m_pageControl.LassoPath.Reset();

			// The run is cancelled when nothing was found, or when the selection was empty both
			// before and after.
			if(!foundSomething || ((m_previousSelection.IsEmpty) && (m_pageControl.DrawingManager.Selection.IsEmpty)))
				Reversible = false;
			else
			{
				m_selection = m_pageControl.DrawingManager.Selection;
			}

			// Repaints in both branches, so the cleared region is redrawn even when the command is
			// cancelled.
			m_pageControl.Invalidate();
		}

		public override void Redo()
		{
			m_pageControl.DrawingManager.Selection = m_selection;
			m_pageControl.Invalidate();
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSelectRegion command = new CommandSelectRegion(CommandName, m_pageControl);
			command.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
			command.m_selection = m_selection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);

			CopyTo(command);
			return command;
		}
		#endregion
	}
}
