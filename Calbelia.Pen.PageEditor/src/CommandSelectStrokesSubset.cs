/*
 * Selects strokes by their position in time through the TimeLine tool, as a command that can be
 * undone. A SelectTimeSpanParam carries a first and last stroke index, and SetUp stores them along
 * with the current selection. Execute passes the range with the end index lowered by one:
 * firstStroke 3 and lastStroke 7 are sent as 3 and 6. Undo reinstates the saved selection.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	// This class is used to pass paramaters using CommandHistory.Execute()
	public class SelectTimeSpanParam
	{
		#region Members
		/// <summary>
		/// Start index, passed to SelectTimeSpan unchanged.
		/// </summary>
		public int firstStroke;
		/// <summary>
		/// End index; Execute passes it reduced by one, so equal first and last values (5 and 5)
		/// reach SelectTimeSpan as 5 and 4.
		/// </summary>
		public int lastStroke;
		#endregion
	}

	public class CommandSelectTimeSpan : AbstractReversibleCommand
	{
		#region Members
		private int m_firstStroke;
		private int m_lastStroke;
		private Selection m_previousSelection;
		private PageControl m_pageControl;
		#endregion

		public CommandSelectTimeSpan(string tag, PageControl pageControl)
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

				// Timeline selection tool is active ?
                return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.TimeLine;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if(commandArgs is SelectTimeSpanParam)
			{
				SelectTimeSpanParam param = commandArgs as SelectTimeSpanParam;
				m_firstStroke = param.firstStroke;
				m_lastStroke = param.lastStroke;

				// Saved by reference, not cloned, so Undo restores the earlier state only as long
				// as SelectTimeSpan leaves this object unchanged.
				m_previousSelection = m_pageControl.DrawingManager.Selection;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// No bounds check is made here; the indices go to the drawing manager as they are.
			m_pageControl.DrawingManager.SelectTimeSpan(m_firstStroke, m_lastStroke - 1);

			// Nothing selected => cancel the command
			if(m_previousSelection.IsEmpty && m_pageControl.DrawingManager.Selection.IsEmpty)
			{
				Reversible = false;
				return;
			}

			// Refresh repaints at once, whereas the Undo path only invalidates and so repaints
			// later.
			m_pageControl.Refresh();
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSelectTimeSpan command = new CommandSelectTimeSpan(CommandName, m_pageControl);
			command.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
			command.m_firstStroke = m_firstStroke;
			command.m_lastStroke = m_lastStroke;

			CopyTo(command);
			return command;
		}
		#endregion
	}
}
