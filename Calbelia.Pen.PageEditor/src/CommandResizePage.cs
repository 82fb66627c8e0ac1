/*
 * Sets the PageControl's Size as a command that can be undone. SetUp stores the requested size and
 * the control's current one, Execute applies the new size and Undo puts the old one back. Unlike
 * the rescale command, it makes no Invalidate call.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	public class CommandResizePage : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private Size m_previousSize;
		private Size m_size;
		#endregion

		public CommandResizePage(string tag, PageControl pageControl)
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
				return;

			// The argument must be a boxed Size; any other type throws on the cast.
			m_size = (Size) commandArgs;
			m_previousSize = m_pageControl.Size;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.Size = m_size;
		}

		public override void Undo()
		{
			m_pageControl.Size = m_previousSize;
		}
		#endregion
	
		public override object Clone()
		{
			CommandResizePage clone = new CommandResizePage(CommandName, m_pageControl);
			clone.m_size = m_size;
			clone.m_previousSize = m_previousSize;
			CopyTo(clone);
			return clone;
		}
}
}
