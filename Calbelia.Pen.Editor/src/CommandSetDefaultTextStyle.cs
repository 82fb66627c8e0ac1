/*
 * Resets the toolbar text style to the page default. The command runs the base document command.
 * Then, when the page has no drawing manager, uses multi-select, or has no text in its selection,
 * it copies the page's comment color and font into the editing toolbar. The context enables the
 * command under that same three-way condition and builds its argument from a copy of the toolbar's
 * font and color.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// CommandSetDefaultTextStyle.
    /// </summary>
    public class CommandSetDefaultTextStyle : GlobalDocumentGenericCommand
    {
        // Members
        private EditorController m_editorController;

         /// <summary>
        /// Summary description for CommandSetDefaultTextStyle.
        /// </summary>
        public CommandSetDefaultTextStyle(string commandName, EditorController controller)
            : base(commandName, controller.View.DocumentEditor.Controller)
        {
            m_editorController = controller;
        }

		public override void Execute(object sender, EventArgs e)
		{
			// The base command runs first, so the toolbar is refreshed from the page state after
			// that command has run.
			base.Execute(sender, e);   

            // The null check comes first, and short-circuiting keeps the Selection access from
            // running when there is no drawing manager.
            if ((m_controller.View.SelectedPageControl.DrawingManager == null) ||
                (m_controller.View.SelectedPageControl.UserSelectionTool == 
                    PageEditor.PageControl.SelectionToolEnum.MultiSelect) ||
                (!m_controller.View.SelectedPageControl.DrawingManager.Selection.ContainsText))
			{	
				m_editorController.View.EditionToolBar.TextStyle = 
                    new TextStyle(m_controller.View.SelectedPageControl.CommentColor,
                    m_controller.View.SelectedPageControl.Font);
            }
		}

        public override String ToolTip
        {
            get
            {
                return (Resources.Manager.GetString("CommandSetDefaultTextStyleToolTip"));
            }
        }
    }

    /// <summary>
    /// Command available if there is a DrawingManager attach to the PageControl and
    /// there is not text selected.
    /// </summary>
    public class CommandSetDefaultTextStyleContext : DefaultCommandContext
	{        
		public CommandSetDefaultTextStyleContext (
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
            // A command that cannot run is never enabled, whatever the page state.
            if (!commandRunnable)
			{
				return (false);
			}		

            // Same three conditions as Execute: enabled when there is no drawing manager, when
            // multi-select is active, or when the selection holds no text. A text selection under
            // any other tool disables it.
            if ((m_controller.View.DocumentEditor.SelectedPageControl.DrawingManager == null) ||
                (m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool ==
                 Pen.PageEditor.PageControl.SelectionToolEnum.MultiSelect) ||
                 (!m_controller.View.DocumentEditor.SelectedPageControl.DrawingManager.Selection.ContainsText))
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
                // somehow the clone of m_controller.View.EditionToolBar.TextStyle
                // in CommandSetTextStyleContext is not value type, but ref. type

                Pen.PageEditor.TextStyleParam param =  new PageEditor.TextStyleParam();
                // The font is cloned so the argument holds its own Font object instead of the
                // toolbar's instance.
                param.font = (System.Drawing.Font) m_controller.View.EditionToolBar.TextStyle.Font.Clone();
                param.color = m_controller.View.EditionToolBar.TextStyle.Color;
                return param;
            }
        }
	}
}
