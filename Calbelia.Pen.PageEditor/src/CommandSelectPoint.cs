using System;
using Calbelia.CommandManagement;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Handles clicks made with the Point selection tool, as a command that can be undone. SetUp
	/// stores the clicked point on the control and saves the selection, and Execute selects at that
	/// point. The Ctrl state is read at both steps: in SetUp to decide whether the saved selection
	/// must be a clone, and in Execute as the multiselect flag. Undo and Redo reassign the stored
	/// Selection objects instead of selecting again.
	/// </summary>
	public class CommandSelectPoint : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private Selection m_previousSelection;
		private Selection m_selection;
		#endregion

		public CommandSelectPoint(string tag, PageControl pageControl)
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

				// Point selection tool is active ?
				return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Point;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if(commandArgs is Point)
			{
				// Stored on the control, not in this command; Execute reads it back from there.
				m_pageControl.SelectionPoint = (Point) commandArgs;

				// If Multiselect (Ctrl key) is active, need to keep a copy o the previous selection to include new one
				if(Control.ModifierKeys == Keys.Control)
				{
					// With Ctrl, the new hit is added to the live selection, so only a clone keeps
					// the state from before the click.
					m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
				}
				else
				{
					// Without Ctrl the object is kept by reference, so Undo gives back the earlier
					// state only as long as a non-multiselect SelectPoint leaves this object
					// unchanged.
					m_previousSelection = m_pageControl.DrawingManager.Selection;
				}
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// true if somethong was selected (excluded the case ctrl key is pressed while the target area is empty)
			bool foundSomething = m_pageControl.DrawingManager.SelectPoint(m_pageControl.SelectionPoint, Control.ModifierKeys == Keys.Control);

			// Nothing selected ?
			if(!foundSomething || ((m_previousSelection.IsEmpty) && (m_pageControl.DrawingManager.Selection.IsEmpty)))
			{
				Reversible = false;
				return;
			}

			// A reference to the live selection, which Redo installs again after an Undo.
			m_selection = m_pageControl.DrawingManager.Selection;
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
			CommandSelectPoint command = new CommandSelectPoint(CommandName, m_pageControl);
			// Copies are made against the current page, so the copy is tied to the page loaded
			// when Clone runs.
			command.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
			command.m_selection = m_selection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);

			CopyTo(command);
			return command;
		}
		#endregion
	}
}
