/*
 * Applies a rotation and a resize to a PageControl as a single step that can be undone. A
 * RotateResizeParam carries the target orientation and size. SetUp records both the current
 * orientation and the current size. Execute writes the orientation to the control and to the page
 * properties and then sets the size; Undo restores all three in that same order.
 */
using System;
using Calbelia.CommandManagement;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Drawing;
using Calbelia.Pen.Ink.Sdk;
using IStroke = Calbelia.Pen.Ink.Sdk.IStroke;

namespace Calbelia.Pen.PageEditor
{
    //Use a class containing angle and size
    public class RotateResizeParam
    {
        /// <summary>
        /// Target orientation; Execute writes it both to the control and to the page's
        /// Properties.Orientation.
        /// </summary>
        public OrientationType angle;
        /// <summary>
        /// Target control size, applied after the rotation.
        /// </summary>
        public Size size;
    }

    public class CommandRotateResizePage : AbstractReversibleCommand
    {
        #region Members
        private PageControl m_pageControl;
        private OrientationType m_previousRotationAngle;
        private OrientationType m_rotationAngle;
        private Size m_previousSize;
        private Size m_size;
        #endregion

        public CommandRotateResizePage(string tag, PageControl pageControl)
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
            if ((commandArgs == null))
                return;

            // An argument of any other type is ignored, and all four fields keep their earlier
            // values.
            if (commandArgs is RotateResizeParam)
            {
                RotateResizeParam param = commandArgs as RotateResizeParam;
                m_rotationAngle = param.angle;
                m_size = param.size;
                // The previous orientation comes from the DrawingManager, so SetUp needs a loaded
                // page, as Runnable also requires.
                m_previousRotationAngle = m_pageControl.DrawingManager.RotationAngle;
                m_previousSize = m_pageControl.Size;
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            // The rotation is applied before the size, in the same order as Undo.
            m_pageControl.RotationAngle = m_rotationAngle;
            m_pageControl.DrawingManager.GraphicsPage.Page.Properties.Orientation = m_rotationAngle;
            m_pageControl.Size = m_size;
        }

        public override void Undo()
        {
            m_pageControl.RotationAngle = m_previousRotationAngle;
            m_pageControl.DrawingManager.GraphicsPage.Page.Properties.Orientation = m_previousRotationAngle;
            m_pageControl.Size = m_previousSize;
        }
        #endregion
    
        /// <summary>
        /// All four copied fields are value types, so the copy shares none of this command's state
        /// except the control.
        /// </summary>
        public override object Clone()
        {
            CommandRotateResizePage clone = new CommandRotateResizePage(CommandName, m_pageControl);
            clone.m_rotationAngle = m_rotationAngle;
            clone.m_previousRotationAngle = m_previousRotationAngle;
            clone.m_size = m_size;
            clone.m_previousSize = m_previousSize;
            CopyTo(clone);
            return clone;
        }
}
}
