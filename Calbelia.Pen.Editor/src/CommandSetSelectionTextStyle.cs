using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// CommandSetSelectionTextStyle.
	/// </summary>
	public class CommandSetSelectionTextStyle : GenericReversibleCommand
	{
		// Members
		private EditorController m_editorController;

        /// <summary>
		/// Summary description for CommandSetSelectionTextStyle.
		/// </summary>
        public CommandSetSelectionTextStyle(string commandName, EditorController controller)
            : base(commandName, controller.View.DocumentEditor.Controller)
        {
            m_editorController = controller;
        }

		public override void SetUp(object commandArgs)
		{
			base.SetUp(commandArgs);

            // With MultiSelect the toolbar style is left unchanged.
            if (m_controller.View.SelectedPageControl.UserSelectionTool != 
                PageControl.SelectionToolEnum.MultiSelect)
            {
                // command args pass a TextStyleParam
                TextStyleParam param = (TextStyleParam)commandArgs;
                // A new TextStyle is made so the toolbar does not hold the object passed as the
                // argument.
                m_editorController.View.EditionToolBar.TextStyle = new TextStyle(param.color, param.font);				
            }
		}

        public override String ToolTip
        {
            get
            {
                return (Pen.DocumentEditor.Resources.Manager.GetString(
                    "CommandSetSelectionTextStyleToolTip"));
            }
        }
	}

    /// <summary>
    /// Command available if the user tool is not MultiSelect.
    /// </summary>
    public class CommandSetSelectionTextStyleContext : DefaultCommandContext
    {        
        public CommandSetSelectionTextStyleContext (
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
            // MultiSelect disables the item whatever the runnable state; otherwise it follows that
            // state.
            if (m_controller.View.DocumentEditor.SelectedPageControl.UserSelectionTool == 
                PageControl.SelectionToolEnum.MultiSelect)
            {	
                return (false);
            }
			
			return (commandRunnable);	    
        }

        /// <summary>
        /// Create a TextStyleParam that will be passed as a command argument.
        /// </summary>
        public override object CommandArgs {
            get {	
                // somehow the clone of m_controller.View.EditionToolBar.TextStyle
                // in CommandSetTextStyleContext is not value type, but ref. type

                TextStyleParam param =  new TextStyleParam();
                // The font is cloned so the command argument and the toolbar do not share one
                // Font.
                param.font = (System.Drawing.Font) m_controller.View.EditionToolBar.TextStyle.Font.Clone();
                param.color = m_controller.View.EditionToolBar.TextStyle.Color;
                return param;
            }
        }
	}
}
