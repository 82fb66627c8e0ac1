/*
 * Applies a color to the selected strokes as a reversible command. In SetUp it also mirrors that
 * color onto the toolbar pen color, unless the eraser or highlighter is active.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// CommandSetSelectionStrokesColor.
    /// </summary>
    public class CommandSetSelectionStrokesColor : GenericReversibleCommand
    {
        // Members
        private EditorController m_editorController;

        /// <summary>
        /// Summary description for CommandSetSelectionStrokesColor.
        /// </summary>
        public CommandSetSelectionStrokesColor(string commandName, EditorController controller)
            : base(commandName, controller.View.DocumentEditor.Controller)

        {
            m_editorController = controller;
        }

        public override void SetUp(object commandArgs)
        {
            // The base SetUp receives the argument before the toolbar is touched.
            base.SetUp(commandArgs);

            if ((m_controller.View.SelectedPageControl.UserSelectionTool !=
                 PageControl.SelectionToolEnum.Eraser) &&
                (m_controller.View.SelectedPageControl.UserSelectionTool !=
                 PageControl.SelectionToolEnum.Highlighter))
            {
                // commandArgs must be a boxed System.Drawing.Color here; another type makes the
                // unboxing cast throw InvalidCastException, and null throws
                // NullReferenceException.
                m_editorController.View.EditionToolBar.PenColor = ((System.Drawing.Color)commandArgs);
            }
        }

        public override String ToolTip
        {
            get
            {
                return (Resources.Manager.GetString("CommandSetSelectionStrokesColorToolTip"));
            }
        }
    }
}
