using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Command Save.
    /// </summary>
    public class CommandSave : Pen.DocumentEditor.CommandSave
    {
        #region data
        /// <summary>
        /// TextConverter main controller
        /// </summary>
        protected TextConverterController m_textConverterController = null;
        #endregion //data

        #region constructors

        /// <summary>
        /// Initialize a new command.
        /// </summary>
        /// <param name="commandName">Command Name.</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
        public CommandSave(string commandName, TextConverterController controller)
            : base(commandName, controller.View.DocumentEditor.Controller)
        {
            // The base command receives the document editor's controller, while execution goes
            // through the TextConverter controller instead.
            m_textConverterController = controller;
        }

        #endregion //constructors

        #region IAbstractCommand Members

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="sender">Object referring to the sender.</param>
        /// <param name="e">Event related.</param>
        public override void Execute(object sender, EventArgs e)
        {
            // Overrides the base save so the TextConverter controller performs the save.
            m_textConverterController.SaveDocument();
        }

        /// <summary>
        /// Tool Tip associated to CommandSave.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // Reads from the shared Pen resource manager.
                return ((AbstractResources)Pen.Resources.Manager).GetString("CommandSaveToolTip");
            }
        }
        #endregion
    }
}
