/*
 * Command that opens a document in two ways. A drag-and-drop path list can be handed in through
 * SetUp and consumed by Execute. Any other trigger lets the document editor's own open flow choose
 * the file. It also supplies a localized tool tip.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns;
using Calbelia.Pen.Ink.PlugIns.Utilities;

namespace Calbelia.Pen.Editor
{
    public class CommandOpen : AbstractCommand
    {
        protected EditorController m_controller = null;
        /// <summary>
        /// Holds the paths given by the last SetUp call; it stays null until then.
        /// </summary>
        private string[] m_filePathList = null;
        
        public CommandOpen(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void SetUp(object commandArgs)
        {
            // commandArgs must be a string array; any other non-null type makes the cast throw.
            m_filePathList = (string[])commandArgs;
        }
 
        public override void Execute(object sender, EventArgs e)
        {
            // For a drop, only the first path is opened and the list from SetUp must be present;
            // the other paths are ignored. Either branch first tries to close the current document
            // and stops if that fails.
            if (e is DragEventArgs)
                m_controller.OpenDocument(m_filePathList[0]);
            else
                m_controller.OpenDocument();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandOpenToolTip");
            }
        }
    }
}
