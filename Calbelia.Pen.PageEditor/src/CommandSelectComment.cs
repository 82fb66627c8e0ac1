/*
 * Handles clicks made with the Text selection tool, as a command that can be undone. SetUp takes
 * the clicked Point, saves a clone of the current selection and hit-tests for a comment there.
 * Execute then replaces the selection with one holding just that comment. On a miss it empties the
 * selection, or marks the run as a no-op when nothing was selected. Undo reinstates the clone.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	public class CommandSelectComment : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private Selection m_previousSelection;
		private IComment m_comment;
		#endregion

		public CommandSelectComment(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				// Without a page there is nothing to hit-test.
				if(m_pageControl.DrawingManager == null)
					return false;

				// Select comment tool is active ?
				return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Text;
			}
		}

		public override void SetUp(object commandArgs)
		{
			// Any other argument is ignored, so both m_previousSelection and m_comment keep their
			// earlier values.
			if(commandArgs is Point)
			{
				m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
				// Find and store the hit comment
				m_comment = m_pageControl.DrawingManager.GetComment((Point) commandArgs);
			}
		}

		/// <summary>
		/// On a hit, a new Selection built from the page and that single comment replaces the whole
		/// selection, so nothing else stays selected.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			// If no comment found..
			if(m_comment == null)
			{
				// .. and nothing is currently selected => cancel reversibility
				if(m_pageControl.DrawingManager.Selection.IsEmpty)
				{
					Reversible = false;
					return;
				}

				// .. but something was selected => unselect all
				else 
				{
					// This empties the live selection object in place; Undo is not affected,
					// because SetUp saved a separate clone.
					m_pageControl.DrawingManager.Selection.Empty();
				}
			}

			// Else => select it
			else
				m_pageControl.DrawingManager.Selection = new Selection(m_pageControl.DrawingManager.GraphicsPage.Page, m_comment);

			m_pageControl.Invalidate();
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSelectComment command = new CommandSelectComment(CommandName, m_pageControl);
			command.m_previousSelection = m_previousSelection.Clone();
			// Reset first so that a copy of a command that hit no comment also holds null.
			command.m_comment = null;

			if(m_comment != null)
				command.m_comment = (IComment) m_comment.Clone();

			CopyTo(command);
			return command;
		}
		#endregion
	}
}
