using System;
using System.Diagnostics;

using Calbelia.CommandManagement;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandEditPage.
    /// </summary>
    public class CommandEditPage : AbstractCommand
    {
        protected int m_pageIndex;
        protected DocumentEditorController  m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandEditPage"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandEditPage(string commandName, DocumentEditorController controller) : base(commandName)
		{
            m_controller = controller;
		}

        /// <summary>
        /// Runs a this command.
        /// </summary>
        public override bool Runnable
        {
            get { return m_controller.Document != null; }
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>The tool tip.</value>
        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandEditPageToolTip"); }
        }

        /// <summary>
        /// Configures this instance.
        /// Must be called before Execute is executed.
        /// </summary>
        /// <param name="commandArgs">The command args.</param>
        public override void SetUp(object commandArgs)
        {
            // The page index to edit
            m_pageIndex = (int) commandArgs;
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            IDocument document = m_controller.Document;

            // Edit the page number of this document
            string editorPath = Configuration.EditorPath;
            try
            {
                // The document path is quoted so that spaces survive; an empty path is passed when
                // no document is open.
                string arguments = string.Format("\"{0}\" /page={1}", document != null ? document.FullName : string.Empty, m_pageIndex);
                // The external editor runs in its own process and nothing waits for it.
                Process.Start(editorPath, arguments);
            }
            catch (Exception ex)
            {
                // Launch failures, such as a bad editor path, are logged only, never shown to the
                // user.
                Log.Error(ex);
            }
        }

        [NonSerialized] private static Log Log = new Log();
    }
}
