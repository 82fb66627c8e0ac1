/*
 * Pastes a selection held on the clipboard into the page shown by a PageControl, as a command that
 * can be undone. Execute first clones the control's DrawingManager. It then rebuilds the copied
 * drawing at the control's current scale and the copied rotation, and drops it at the top-left
 * corner of the first Drawing area that the page settings include. The pasted comments and strokes
 * then become the current selection. Undo and Redo do not replay the drop; they swap whole
 * DrawingManager objects on the control. When the clipboard has no DraggedSelection or no Drawing
 * area takes the drop, Reversible is set to false.
 */
using System;
using System.Text;
using Calbelia.CommandManagement;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.UI.Drawing;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;
using IComment = Calbelia.Pen.Ink.HandwrittenData.IComment;
using IArea = Calbelia.Pen.Ink.HandwrittenData.IArea;

namespace Calbelia.Pen.PageEditor
{
    public class CommandPasteSelection : AbstractReversibleCommand
    {
        #region Members
        /// <summary>
        /// The control whose DrawingManager is replaced on paste, Undo and Redo.
        /// </summary>
        protected PageControl m_pageControl;
        /// <summary>
        /// Snapshot cloned at the start of Execute, before the page changes; Undo installs this
        /// object itself on the control.
        /// </summary>
        protected DrawingManager m_originalDrawingManager;
        /// <summary>
        /// Holds the control's live manager after the paste, not a copy, so any later change made
        /// to that manager is also seen through this field.
        /// </summary>
        protected DrawingManager m_finalDrawingManager;
        #endregion

        public CommandPasteSelection(string tag, PageControl pageControl)
            : base(tag)
        {
            m_pageControl = pageControl;
        }
        #region Overriden methods
        /// <summary>
        /// Returns false when there is no page or the control is read-only; otherwise true only
        /// when the clipboard holds data in the DraggedSelection format.
        /// </summary>
        public override bool Runnable
        {
            get
            {
                if((m_pageControl.DrawingManager == null) || m_pageControl.IsReadOnly)
                    return false;

                IDataObject data = Clipboard.GetDataObject();
                // Mono returns no data object at all while the clipboard is empty.
                return data != null && data.GetDataPresent(typeof(DraggedSelection));
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            // The clipboard can change between Runnable and Execute; without a DraggedSelection
            // there is nothing to paste, so this run is marked as having changed nothing.
            if(!data.GetDataPresent(typeof(DraggedSelection)))
            {
                Reversible = false;
                return;
            }

            // Taken before any change so that Undo can bring back the page exactly as it was.
            m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
            DraggedSelection draggedSelection = (DraggedSelection) data.GetData(typeof(DraggedSelection));
            // The rebuild context takes its rotation from where the selection was copied and its
            // scale from this control, so the pasted drawing matches the destination zoom.
            DrawingContext originalContext = new DrawingContext();
            originalContext.RotationAngle = draggedSelection.OriginalDrawingContext.RotationAngle;
            originalContext.ScaleFactor = m_pageControl.Scale;
            originalContext.Bounds = DrawingContext.BoundsType.StrokesBounds;
            DrawingManager draggedDrawing = draggedSelection.GetDrawingManager(originalContext);

            // Calculates transformation matrix from m_drawing drawing size to m_pageControl drawing size
            Matrix transformationMatrix = draggedDrawing.GetTransformationMatrix();
            
            // Stays false unless some area accepts the drop; it decides below whether the command
            // counts as reversible.
            bool pasted = false;
            // Areas are tried in collection order, and the break after a drop means at most one
            // area receives the paste.
            foreach(IArea area in m_pageControl.DrawingManager.GraphicsPage.Page.Areas)
            {
                // Areas that the page's settings filter out are skipped, even when they are of
                // type Drawing.
                if(m_pageControl.DrawingManager.GraphicsPage.Settings.IsIncluded(area.EnumType))
                {
                    // Calculates Area location in page control
                    Rectangle areaBounds = RectangleEx.Transform(area.Bounds, m_pageControl.DrawingManager.GetTransformationMatrix());

                    // Calculates maximum horizontal and vertical bounds (in case of the rotated drawing) 
                    Size drawingSize = draggedDrawing.CurrentDrawingSize;
                    Size actualDrawingSize = Size.Ceiling(new SizeF(drawingSize.Width * draggedDrawing.Scale, drawingSize.Height * draggedDrawing.Scale));

                    // Apply that transformation to DraggedSelection drawing
                    if(area.EnumType == AreaType.Drawing) 
                    {
                        // The drop receives the rebuilt drawing's matrix together with the area's
                        // top-left corner, already mapped into control coordinates by the page's
                        // own matrix.
                        m_pageControl.DrawingManager.Drop(draggedSelection, transformationMatrix, areaBounds.Location);
                        pasted = true;
                        break;
                    }
                }
            }

            // If nothing was pasted, cancel
            if(!pasted)
            {
                Reversible = false;
                return;
            }

            // The old selection is cleared and then refilled with the comment and stroke objects
            // from the clipboard page, so that what was just pasted ends up selected.
            m_pageControl.DrawingManager.Selection.Empty();
            foreach(IComment comment in draggedSelection.Page.Comments)
            {
                m_pageControl.DrawingManager.Selection.AddComment(comment);
            }

            foreach(IStroke stroke in draggedSelection.Page.Strokes)
            {
                m_pageControl.DrawingManager.Selection.AddStroke(stroke);
            }

            // The page content changed, so the control recomputes its size before the repaint.
            m_pageControl.UpdateSize();
            // The &= can only turn Synchronizable off: true & false gives false, and a page that
            // was already false stays false whatever the setting says.
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;

            // Reset the recognition
            IArea currentArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            // A page without a Drawing area has no recognition result to mark as out of date.
            if(currentArea != null)
                currentArea.RecognitionDirty = true;

            // Recorded last, after every change, so Redo reinstates the fully pasted state.
            m_finalDrawingManager = m_pageControl.DrawingManager;
            m_pageControl.Invalidate();
        }
        
        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandPasteSelectionToolTip"); }
        }

        public override string Description
        {
            get { return Resources.Manager.GetString("CommandPasteSelectionDescription"); }
        }

        /// <summary>
        /// Reinstates the post-paste manager object, then resizes and repaints in the same order as
        /// Execute.
        /// </summary>
        public override void Redo()
        {
            m_pageControl.DrawingManager = m_finalDrawingManager;
            m_pageControl.UpdateSize();
            m_pageControl.Invalidate();
        }

        /// <summary>
        /// Puts back the clone made before the drop, which holds no pasted content.
        /// </summary>
        public override void Undo()
        {
            m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.UpdateSize();
            m_pageControl.Invalidate();
        }

        /// <summary>
        /// The copy gets clones of both managers, so it does not share page state with this
        /// command.
        /// </summary>
        public override object Clone()
        {
            CommandPasteSelection command = new CommandPasteSelection(CommandName, m_pageControl);
            command.m_originalDrawingManager = m_originalDrawingManager.Clone();
            command.m_finalDrawingManager = m_finalDrawingManager.Clone();
            CopyTo(command);
            return command;
        }
        #endregion
    }
}
