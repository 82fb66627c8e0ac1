using System;
using System.IO;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddKeywords.
    /// </summary>
    public class CommandAddKeywords : AbstractCommand
    {
        /// <summary>
        /// Set only by SetUp; any argument that is not an IDocument leaves the previous value in
        /// place.
        /// </summary>
        protected IDocument					m_document;
        protected DocumentEditorController  m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandAddKeywords"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandAddKeywords(string commandName, DocumentEditorController controller) : base(commandName)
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
        /// Configures this instance.
        /// Must be called before Execute is executed.
        /// </summary>
        /// <param name="commandArgs">The command args.</param>
        public override void SetUp(object commandArgs)
        {
            if (commandArgs is IDocument)
            {
                m_document = commandArgs as IDocument;
            }
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            DocumentKeywordListEditorForm dialog = new DocumentKeywordListEditorForm();
            // The title shows only the file name, not the full path.
            dialog.Text = string.Format(DocumentProperties.Resources.Manager.GetString("DocumentKeywordsTitleWithFileName"), Path.GetFileName(m_document.Name));
            dialog.DocumentKeywords = m_document.Properties.Keywords;
            // Documents in the trash are editable only for editor users; all other documents are
            // always editable.
            dialog.Editable = m_document.NestedInTrash ? m_controller.IsEditor : true;

            if (DialogResult.OK == dialog.ShowDialog())
            {
                // This compares references, so it is true whenever the dialog returns a different
                // keyword object.
                if (dialog.DocumentKeywords != m_document.Properties.Keywords)
                {
                    m_document.Properties.Keywords.Set(dialog.DocumentKeywords);

                    // Set the keywords of the page
                    if (m_document.Pages.Count == 1)
                    {
                        // A single-page document keeps its page keywords equal to the document
                        // keywords.
                        m_document.Pages[0].Properties.Keywords.Set(m_document.Properties.Keywords);
                    }

                    // The document is marked modified only when the dialog was confirmed and the
                    // keywords changed.
                    m_controller.DocumentIsModified = true;
                }
            }           
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>The tool tip.</value>
        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandAddKeywordsToolTip"); }
        }
    }
}
