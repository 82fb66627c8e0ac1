/*
 * Changes the PageControl's zoom factor as a command that can be undone. SetUp records the
 * control's current Scale and the requested one, Execute applies the new value and Undo reapplies
 * the old one, and both repaint. SetUp has to run before Execute, which only reads the stored
 * fields.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	public class CommandRescalePage : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private float m_previousScale;
		private float m_scale;
		#endregion

		public CommandRescalePage(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				return m_pageControl.DrawingManager != null;
			}
		}

		public override void SetUp(object commandArgs)
		{
			// No arguments or no page --> don't do anything
			if(commandArgs == null)
			{
				// With no argument both fields take the current scale, so Execute and Undo leave
				// the zoom as it is.
				m_scale = m_previousScale = m_pageControl.Scale;
				return;
			}

			// The argument must be a boxed float; for example, a boxed double or int throws
			// InvalidCastException on this unboxing.
			m_scale = (float) commandArgs;
			m_previousScale = m_pageControl.Scale;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.Scale = m_scale;
			m_pageControl.Invalidate();
		}

		public override void Undo()
		{
			m_pageControl.Scale = m_previousScale;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandRescalePage command = new CommandRescalePage(CommandName, m_pageControl);
			command.m_previousScale = m_previousScale;
			command.m_scale = m_scale;
			CopyTo(command);
			return command;
		}
		#endregion
	}
}
