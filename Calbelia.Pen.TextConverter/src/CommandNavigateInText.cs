using System;

using Calbelia.CommandManagement;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Command NavigateInText
    /// </summary>
    public class CommandNavigateInText : AbstractCommand
    {
        #region data

        /// <summary>
        /// Text selection currently selected inside text editor before setting up the command.
        /// </summary>
        protected TextSelectionInfo m_currentSelection;
        /// <summary>
        /// Controller TextConverter accesor.
        /// </summary>
        protected TextConverterController m_controller = null;

        #endregion //data
        #region constructors

        /// <summary>
        /// Initialize a new command.
        /// </summary>
        /// <param name="commandName">Command Name.</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
        public CommandNavigateInText(string commandName, TextConverterController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        #endregion //constructors

        #region public properties
        /// <summary>
        /// True if runnable.
        /// </summary>
        public override bool Runnable
        {
            get
            {
                // Disabled without an active document.
                return base.Runnable && m_controller.ActiveDocument != null;
            }
        }

        #endregion //properties

        #region IAbstractCommand Members

        /// <summary>
        /// Set up the command before its execution.
        /// </summary>
        /// <param name="commandArgs">Command argument object.</param>
        public override void SetUp(object commandArgs)
        {
            // Expects a TextSelectionInfo describing the caret or selection the user moved to.
            m_currentSelection = (TextSelectionInfo)commandArgs;
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="sender">Object referring to the sender.</param>
        /// <param name="e">Event related.</param>
        public override void Execute(object sender, EventArgs e)
        {
            // Navigation is recorded first, then the ink view is scrolled to the same selection.
            m_controller.TrackNavigation(m_currentSelection);
            m_controller.EnsureInkVisible(m_currentSelection);
        }

        /// <summary>
        /// Tool Tip associated to CommandNavigateInText.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // Reads the tool tip with the key shown here from the shared Pen resources.
                return ((AbstractResources)Pen.Resources.Manager).GetString("CommandSaveAsToolTip");
            }
        }
        #endregion
    }
}
