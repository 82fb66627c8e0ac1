/*
 * Keeps the toolbar pen width and the page drawing pen width in step. The context enables the
 * command when the page has no drawing manager, when its selection holds no strokes, or when the
 * eraser or highlighter is active. It passes the toolbar's pen width as the argument. After the
 * base command runs, Execute copies the page's pen width back to the toolbar under that same
 * condition.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// CommandSetDrawingPenWidth.
	/// </summary>
	public class CommandSetDrawingPenWidth : GlobalDocumentGenericCommand
	{
		// Members
		private EditorController m_editorController;

		/// <summary>
		/// Summary description for CommandSetDrawingPenWidth.
		/// </summary>
		public CommandSetDrawingPenWidth(string commandName, EditorController controller)
			: base(commandName, controller.View.DocumentEditor.Controller)
		{
			m_editorController = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			base.Execute(sender, e);

            // Same rule as the context's Enabled; with strokes selected under another tool, the
            // toolbar width keeps its value.
            if ((m_controller.View.SelectedPageControl.DrawingManager == null)                
                || !m_controller.View.SelectedPageControl.DrawingManager.Selection.ContainsStrokes ||
                (m_controller.View.SelectedPageControl.UserSelectionTool ==
                PageControl.SelectionToolEnum.Eraser) || (m_controller.View.SelectedPageControl.UserSelectionTool ==
                PageControl.SelectionToolEnum.Highlighter))
            {
                // Taken from the page after the base command has run, so the toolbar reflects the
                // width the page now uses.
                m_editorController.View.EditionToolBar.PenWidth =
                    m_controller.View.SelectedPageControl.DrawingPen.Width;
            }
		}

        public override String ToolTip
        {
            get
            {
                return (Resources.Manager.GetString("CommandSetDrawingPenWidthToolTip"));
            }
        }
	}

    /// <summary>
    /// This class determines the command arg and the availability of the width drop down context.
    /// </summary>
    public class CommandSetDrawingPenWidthContext : DefaultCommandContext
	{        
		public CommandSetDrawingPenWidthContext (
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

            // No drawing manager means no selection to check; the command is enabled and the
            // Selection access below never runs.
            if (m_controller.View.DocumentEditor.SelectedPageControl.DrawingManager == null)
            {
                return (true);
            }

            // For example, selected strokes with the pen tool fail all three tests and the command
            // is disabled.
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
                // The argument is the toolbar's width at the moment the command fires.
                return (m_controller.View.EditionToolBar.PenWidth);
            }
		}
	}
}
