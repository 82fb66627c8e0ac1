/*
 * Applies a width to the selected strokes as a reversible command. In SetUp it also copies that
 * width to the toolbar pen width, unless the eraser or highlighter is active.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// CommandSetSelectionStrokesWidth.
    /// </summary>
    public class CommandSetSelectionStrokesWidth : GenericReversibleCommand
    {
        // Members
        private EditorController m_editorController;

        /// <summary>
        /// Summary description for CommandSetSelectionStrokesWidth.
        /// </summary>
        public CommandSetSelectionStrokesWidth(string commandName, EditorController controller)
            : base(commandName, controller.View.DocumentEditor.Controller)

        {
            m_editorController = controller;
        }

        public override void SetUp(object commandArgs)
        {
            // The base SetUp runs with the argument before the toolbar is updated.
            base.SetUp(commandArgs);

            if ((m_controller.View.SelectedPageControl.UserSelectionTool !=
                 PageControl.SelectionToolEnum.Eraser) &&
                (m_controller.View.SelectedPageControl.UserSelectionTool !=
                 PageControl.SelectionToolEnum.Highlighter))
            {
                // Unboxing needs an exact float: a boxed double or int throws
                // InvalidCastException, and null throws NullReferenceException.
                m_editorController.View.EditionToolBar.PenWidth = ((float)commandArgs);
            }
        }

        public override String ToolTip
        {
            get
            {
                return (Resources.Manager.GetString("CommandSetSelectionStrokesWidthToolTip"));
            }
        }
    }
}
