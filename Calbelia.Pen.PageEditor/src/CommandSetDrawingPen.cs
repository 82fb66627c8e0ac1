/*
 * Sets the System.Drawing.Pen that the PageControl draws with; this command cannot be undone. With
 * no page loaded it is always runnable. With a page, it is runnable only when the selection holds
 * no strokes or the user's tool is Pen or Line. SetUp stores the Pen, and Execute assigns that
 * same instance to DrawingPen.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	public class CommandSetDrawingPen : AbstractCommand
	{
		#region Members
		private PageControl m_pageControl;
		private System.Drawing.Pen m_pen;
		#endregion

		public CommandSetDrawingPen(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				// Without a page there is no selection to check, so a pen can be set at any time.
				if(m_pageControl.DrawingManager == null)
					return true;

				return (!m_pageControl.DrawingManager.Selection.ContainsStrokes)
					|| (m_pageControl.UserSelectionTool == PageControl.SelectionToolEnum.Pen)
					|| (m_pageControl.UserSelectionTool == PageControl.SelectionToolEnum.Line);
			}
		}

		public override void SetUp(object commandArgs)
		{
			// Test for valid parameter
			if(commandArgs is System.Drawing.Pen)
			{
				// The same Pen instance is kept and later handed to the control; no copy is made.
				m_pen = (System.Drawing.Pen) commandArgs;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.DrawingPen = m_pen;
		}
		#endregion
	}
}
