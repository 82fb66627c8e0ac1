/*
 * Keeps the toolbar pen color and the page drawing pen color in step. The context enables the
 * command when the page has no drawing manager, when its selection holds no strokes, or when the
 * eraser or highlighter is active. It passes the toolbar's pen color as the argument. After the
 * base command runs, Execute copies the page's drawing pen color back to the toolbar under that
 * same condition.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// CommandSetDrawingPenColor.
	/// </summary>
    public class CommandSetDrawingPenColor : GlobalDocumentGenericCommand
    {
        // Members
        private EditorController m_editorController;

        /// <summary>
        /// Summary description for CommandSetDrawingPenColor.
        /// </summary>
        public CommandSetDrawingPenColor(string commandName, EditorController controller)
            : base(commandName, controller.View.DocumentEditor.Controller)
        {
            m_editorController = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            base.Execute(sender, e);

            // Mirrors the context's enabling rule; when strokes are selected under another tool,
            // the toolbar color is left untouched.
            if ((m_controller.View.SelectedPageControl.DrawingManager == null)                
                || !m_controller.View.SelectedPageControl.DrawingManager.Selection.ContainsStrokes || 
                (m_controller.View.SelectedPageControl.UserSelectionTool ==
                PageControl.SelectionToolEnum.Eraser) || (m_controller.View.SelectedPageControl.UserSelectionTool ==
                PageControl.SelectionToolEnum.Highlighter))
            {
                // Read back from the page after the base command has run, so the toolbar shows the
                // color the page now holds.
                m_editorController.View.EditionToolBar.PenColor =
                    m_controller.View.SelectedPageControl.DrawingPen.Color;
            }
        }

        public override String ToolTip
        {
            get
            {
                return (Resources.Manager.GetString("CommandSetDrawingPenColorToolTip"));
            }
        }
    }

    /// <summary>
    /// This class determines the command arg and the availability of the color drop down context.
    /// </summary>
    public class CommandSetDrawingPenColorContext : DefaultCommandContext
    {        
        public CommandSetDrawingPenColorContext (
            object						control,
            AbstractEvents				eventType,
            EditorController controller
            )
            : base (control, eventType, controller)
        {}

        /// <summary>
        /// Enabled property of DefaultCommandContext must be overwritten.
        /// </summary>
        public override bool Enabled(bool commandRunnable) 
        {
            if (!commandRunnable)
            {
                return (false);
            }

            // Without a drawing manager there is no selection to inspect, so the command is
            // enabled and the Selection access below is skipped.
            if (m_controller.View.DocumentEditor.SelectedPageControl.DrawingManager == null)
            {
                return (true);
            }

            // Enabled when no strokes are selected or the eraser or highlighter is active;
            // selected strokes under any other tool reach the false below.
            if (!m_controller.View.DocumentEditor.SelectedPageControl.DrawingManager.Selection.ContainsStrokes 
                || (m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool ==
                 Pen.PageEditor.PageControl.SelectionToolEnum.Eraser) 
                 || (m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool ==
                 Pen.PageEditor.PageControl.SelectionToolEnum.Highlighter))
            {	
                return (true);
            }
			
			return (false);	    
        }

        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs 
        {
            get
            {
                // The argument is whatever color the toolbar shows when the command fires.
                return (m_controller.View.EditionToolBar.PenColor);
            }
        }
    }
}
