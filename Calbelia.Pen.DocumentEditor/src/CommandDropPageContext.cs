/*
 * Follows a drag of DraggedPages data over the film strip and turns it into DropPageArgs for the
 * drop command. DragEnter rejects other data, chooses an effect and caches the dragged pages.
 * DragOver records the pointer position and updates the effect as keys change. CommandArgs then
 * combines the cached pages with the film-strip index at the last recorded point. It therefore
 * depends on DragEnter and DragOver having run first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
    public class CommandDropPageContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// The view to update.
        /// </summary>
        protected DocumentEditorController	m_controller;
        protected DraggedPages				m_pages;
        protected Point						m_screenPoint;

        public CommandDropPageContext(object control, DragDropEvents eventType, DocumentEditorController controller) : base(control, eventType)
        {
            m_controller = controller;
        }

        public override DragDropEffects DragEnter(object sender, DragEventArgs e)
        {
            // Cleared on each drag entry so that a drop flag left by an earlier drag does not
            // carry over.
            m_controller.View.FilmStrip.DropOccured = false;
            if (!e.Data.GetDataPresent(typeof (DraggedPages)))
            {
                return DragDropEffects.None;
            }

            SetDragDropEffect(e);
            try
            {
                m_pages = (DraggedPages) e.Data.GetData(typeof (DraggedPages));
            }
            catch(Exception exc)
            {
                // If the data cannot be read, the effect is set to None, which refuses the drop.
                t.Error("Failed to get the dragged Pages : " + exc.Message);
                e.Effect = DragDropEffects.None;
            }
            return e.Effect;
        }

        protected void SetDragDropEffect(DragEventArgs e)
        {
            // A drag started in this film strip moves by default and copies when Control alone is
            // held. A drag from elsewhere copies by default and moves when Shift alone is held.
            // The exact comparison means any other combination, such as Control+Shift, keeps the
            // default.
            if (m_controller.View.FilmStrip.DragDropInitiated)
            {
                e.Effect = (Control.ModifierKeys == Keys.Control) ? DragDropEffects.Copy : DragDropEffects.Move;
            }
            else
            {				
                e.Effect = (Control.ModifierKeys == Keys.Shift) ? DragDropEffects.Move : DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Keeps the pointer position of the drag, so the drop inserts the pages where it ends, and
        /// the effect for the keys held, so the drop reports the one it applies.
        /// </summary>
        public override DragDropEffects DragOver(object sender, DragEventArgs e)
        {
            m_screenPoint = new Point(e.X, e.Y);
            SetDragDropEffect(e);
            return e.Effect;
        }

        public override object CommandArgs
        {
            get
            {
                DropPageArgs dragDropArgs = new DropPageArgs();
                // DragEventArgs X and Y are screen coordinates, so the stored point is a screen
                // position, like the mouse position used by the other contexts.
                dragDropArgs.pages = m_pages.Pages;
                bool res;
                // The hit flag is ignored.
                dragDropArgs.insertAt = m_controller.View.FilmStrip.GetPageIndexAt(m_screenPoint, out res);
                return dragDropArgs;
            }
        }

        protected static Log t = new Log();
    }
}
