using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;
using System;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// CommandSelectUserTool context.
    /// </summary>
    public class CommandSelectUserToolContext : DefaultCommandContext {

        // Members  
        private PageControl.SelectionToolEnum m_userTool;

        // Constructor
        public CommandSelectUserToolContext(object	control,
            AbstractEvents			eventType,
            PageControl.SelectionToolEnum userTool,
            EditorController controller)
            : base(control, eventType, controller) {
            m_userTool = userTool;
        }

        public override bool Marked(bool commandRunnable) {
            if (!commandRunnable) {
                return false;
            }

            // The item is shown as checked only when this tool is the tool of the selected page
            // and the command can run.
            return (m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool == m_userTool);	        
        }

        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs {
            get {	
                return m_userTool;
            }
        }

        public override string ToolTip
        {
            get
            {
                // The key is built from the tool name, e.g. Eraser gives
                // "CommandSelectEraserUserToolToolTip".
                string key = "CommandSelect" + m_userTool.ToString ()+ "UserToolToolTip";
                return Resources.Manager.GetString (key);
            }
        }	
    }

    /// <summary>
    /// CommandSelectUserTool.
    /// </summary>
    public class CommandSelectUserTool : GlobalDocumentGenericCommand {

        private EditorController					m_editorController;

        public CommandSelectUserTool(string commandName, EditorController controller)
            : base(commandName, controller.View.DocumentEditor.Controller) {
            m_editorController = controller;
        }

        /// <summary>
        /// WARNING: adding this could be REALLY MESSY!!!!!!!!!!!!!!!!!
        /// Needed in order to keep the colors and width when opening a file and no new stroke or symbol is added to file.
        /// Since I don't know where those values reside, updating the toolbar like this is the best that could be done
        /// BEFORE it is overwritten by the document associated with this file, based on the selected tool.
        /// </summary>
        public override void SetUp(object commandArgs)  {
            // The toolbar is adjusted before the base set-up so it holds the current values before
            // the document for this file overwrites them.
            if(commandArgs is PageControl.SelectionToolEnum) {
                // Hide this button
                m_controller.View.TimeLineVisible = false;

                switch((PageControl.SelectionToolEnum)commandArgs) {
                    case PageControl.SelectionToolEnum.TimeLine: {
                        // Show this button
                        m_controller.View.TimeLineVisible = true;
                        // The time span selector is reset to zero on both cursors before the time
                        // line is redrawn.
                        m_controller.View.TimeSpanSelector.Minimum = 0;
                        m_controller.View.TimeSpanSelector.ValueC1 = 0;
                        m_controller.View.TimeSpanSelector.ValueC2 = 0;
                        
                        // Forcing the update of the time line
                        m_controller.View.UpdateTimeLine();

                        break; 
                    }

                    case PageControl.SelectionToolEnum.Eraser:
                    case PageControl.SelectionToolEnum.Highlighter: {
                        // For the eraser and the highlighter the toolbar takes the page's drawing
                        // pen colour and width, so it shows that tool's pen.
                        m_editorController.View.EditionToolBar.PenColor = 
                            m_controller.View.SelectedPageControl.DrawingPen.Color;
                        m_editorController.View.EditionToolBar.PenWidth =
                            m_controller.View.SelectedPageControl.DrawingPen.Width;					
                        break;
                    }
                }
            }
            // The base set-up always runs, whatever the argument type.
            base.SetUp(commandArgs);		
        }

        public override void Execute(object sender, EventArgs e) {
            base.Execute(sender, e);		
        }
    }
}
