/*
 * Changes the DrawingContext.BoundsType that the drawing manager uses, as a command that can be
 * undone. SetUp stores the SetBoundsParam and the manager's current Bounds. Execute and Undo both
 * go through ChangeBounds, which applies the bounds and then either sizes the control to
 * updatedMaxSize or restores the zoom in effect before the change.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	// This class is used to pass paramaters using CommandHistory.Execute()
	public class SetBoundsParam
	{
		#region Members
        public DrawingContext.BoundsType bounds;
        public bool updateSize;
        public Size updatedMaxSize;
		#endregion
	}

	public class CommandSetBounds : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private SetBoundsParam m_setBoundsParam;
		private DrawingContext.BoundsType m_previousBounds;
		#endregion

		public CommandSetBounds(string tag, PageControl pageControl)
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
				return true;
			}
		}

		public override void SetUp(object commandArgs)
		{
            if (commandArgs is SetBoundsParam)
            {
                m_setBoundsParam = commandArgs as SetBoundsParam;
                // The value Undo hands back to ChangeBounds.
                m_previousBounds = m_pageControl.DrawingManager.Bounds;
            }
		}

		public override void Execute(object sender, EventArgs e)
		{
            ChangeBounds(m_setBoundsParam.bounds);
		}

		public override void Undo()
		{
            ChangeBounds(m_previousBounds);
        }

        /// <summary>
        /// Records Scale first, because ModifyBounds may change it; when updateSize is false, the
        /// recorded value is set again afterwards.
        /// </summary>
        protected void ChangeBounds(DrawingContext.BoundsType bounds)
        {
			float prevZoomFactor = m_pageControl.Scale;
            m_pageControl.ModifyBounds(bounds);

            // Undo reads this flag and size from the same parameter as Execute, so both directions
            // resize the same way.
            if (m_setBoundsParam.updateSize)
                m_pageControl.Size = m_setBoundsParam.updatedMaxSize;
			else
				m_pageControl.Scale = prevZoomFactor;
        }
        #endregion
	
		public override object Clone()
		{
			CommandSetBounds clone = new CommandSetBounds(CommandName, m_pageControl);
			// The copy shares the same parameter object with this command.
			clone.m_setBoundsParam = m_setBoundsParam;
			clone.m_previousBounds = m_previousBounds;
			CopyTo(clone);
			return clone;
		}
}
}
