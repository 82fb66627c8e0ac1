/*
 * Rotates the displayed page as a command that can be undone. SetUp stores the requested
 * OrientationType and the drawing manager's current RotationAngle. Execute and Undo each write
 * their angle to two places: the control's RotationAngle and the page's Properties.Orientation,
 * which keeps the two in step. The tooltip and description are resource strings looked up by key.
 */
using System;
using System.Text;
using Calbelia.CommandManagement;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Drawing;
using Calbelia.Pen.Ink.Sdk;
using IStroke = Calbelia.Pen.Ink.Sdk.IStroke;

namespace Calbelia.Pen.PageEditor
{
	public class CommandRotatePage : AbstractReversibleCommand
	{
		#region Members
        private PageControl m_pageControl;
        /// <summary>
        /// Read from the DrawingManager and not from the control, so SetUp needs a loaded page;
        /// Runnable checks for one.
        /// </summary>
        private OrientationType m_previousRotationAngle;
        private OrientationType m_rotationAngle;
        #endregion

        public CommandRotatePage(string tag, PageControl pageControl)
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

            // The argument must be a boxed OrientationType; any other type throws on the cast.
            m_rotationAngle = (OrientationType)commandArgs;
			m_previousRotationAngle = m_pageControl.DrawingManager.RotationAngle;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// The control and the page property are set together; Undo does the same with the
			// previous angle, so neither one is left behind.
			m_pageControl.RotationAngle = m_rotationAngle;
			m_pageControl.DrawingManager.GraphicsPage.Page.Properties.Orientation = m_rotationAngle;
		}

		public override void Undo()
		{
			m_pageControl.RotationAngle = m_previousRotationAngle;
			m_pageControl.DrawingManager.GraphicsPage.Page.Properties.Orientation = m_previousRotationAngle;
		}

		public override object Clone()
		{
			CommandRotatePage command = new CommandRotatePage(CommandName, m_pageControl);

			command.m_previousRotationAngle = m_previousRotationAngle;
			command.m_rotationAngle = m_rotationAngle;
			CopyTo(command);
			return command;
		}

        /// <summary>
        /// Text comes from the resource manager by a fixed key, so it follows the current resource
        /// culture.
        /// </summary>
        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandRotatePageToolTip"); }
        }

        public override string Description
        {
            get { return Resources.Manager.GetString("CommandRotatePageDescription"); }
        }

		#endregion
	}
}
