using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.TextConverter
{
    /// <summary>
    /// Command ConvertDocument.
    /// </summary>
    public class CommandConvertDocument : AbstractReversibleCommand
    {
        /// <summary>
        /// Shared by all instances; used to record exceptions raised while the conversion dialog
        /// runs.
        /// </summary>
        static private Diagnostics.Log.Log Log = new Diagnostics.Log.Log();
        #region data
        /// <summary>
        /// Document before CommandConvertDocument execution.
        /// </summary>
        protected IDocument m_initialDocument;
        /// <summary>
        /// Document after CommandConvertDocument execution.
        /// </summary>
        protected IDocument m_convertedDocument;
        /// <summary>
        /// Modified Flag of the document before CommandConvertDocument execution.
        /// </summary>
        protected bool m_documentPreviouslyModified;
        /// <summary>
        /// Controller TextConverter accessor.
        /// </summary>
        protected TextConverterController m_controller = null;
        #endregion //data

        #region constructors

        /// <summary>
        /// Initialize a new command and need to refer to a TextConverter controller class.
        /// </summary>
        /// <param name="commandName">Command Name.</param>
        /// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
        public CommandConvertDocument(string commandName, TextConverterController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        #endregion //constructors

        #region public properties

        /// <summary>
        /// True if the command is enabled.
        /// </summary>
        public override bool Runnable
        {
            get
            {
                // Disabled when no document is open, since execution clones and rewrites the
                // active document.
                return base.Runnable && m_controller.ActiveDocument != null;
            }
        }

        #endregion //properties

        #region IUndoRedoCommand Members

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="sender">Object referring to the sender.</param>
        /// <param name="e">Event related.</param>
        public override void Execute(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(m_controller.View as IWin32Window, Resources.Manager.GetString("ConvertDocumentText"),
                Resources.Manager.GetString("ConvertDocumentCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Answering anything but Yes leaves the document unchanged and marks the command not
            // reversible.
            if (result != DialogResult.Yes)
                Reversible = false;
            else
            {
				// Validate corrections set to the TextConverter Document before conversion to preserve deleted text from corrections.
				m_controller.TextDocument.ValidateCorrections();

                // Save modified flag before converting
                m_initialDocument = (IDocument)m_controller.ActiveDocument.Clone();
                // The flag is captured before the conversion dialog runs, so undo can put back the
                // exact modified state the user had, even when that state was unmodified.
                m_documentPreviouslyModified = m_controller.View.DocumentEditor.Controller.DocumentIsModified;

                // Conversion works on a clone, so cancelling or failing the dialog leaves the
                // active document untouched and nothing needs rolling back.
                IDocument convertedDoc = (IDocument)m_controller.ActiveDocument.Clone();
                // A cancelled or failed conversion marks the command not reversible, so it is not
                // recorded as an undoable step.
                if (!ConvertDocument(convertedDoc))
                {
                    Reversible = false;
                    return;
                }

                // Update the current document
                UpdateActiveDocumentWith(convertedDoc);

                // Refresh Texts
                m_controller.InitializeText();

                // Document as been modified
                m_controller.View.DocumentEditor.Controller.DocumentIsModified = true;

                // Ensure the ink insertion point is visible in the DocumentEditor
                m_controller.EnsureInkVisible(TextSelectionInfo.Empty);

                // Save converted document
                m_convertedDocument = convertedDoc;
            }
        }

        /// <summary>
        /// Undo a command execution.
        /// </summary>
        public override void Undo()
        {
            // Restore Modified flag.
            m_controller.View.DocumentEditor.Controller.DocumentIsModified = m_documentPreviouslyModified;

            // Update the current document
            UpdateActiveDocumentWith(m_initialDocument);

            // Update Texts
            m_controller.InitializeText();

            // Ensure the ink insertion point is visible in the DocumentEditor
            m_controller.EnsureInkVisible(TextSelectionInfo.Empty);
        }

        /// <summary>
        /// Redo a command execution.
        /// </summary>
        public override void Redo()
        {
            // Set the modified flag.
            m_controller.View.DocumentEditor.Controller.DocumentIsModified = true;

            // Update the current document
            UpdateActiveDocumentWith(m_convertedDocument);

            // Update Texts
            m_controller.InitializeText();

            // Ensure the ink insertion point is visible in the DocumentEditor
            m_controller.EnsureInkVisible(TextSelectionInfo.Empty);
        }

        /// <summary>
        /// Clone the command.
        /// </summary>
        public override object Clone()
        {
            // Documents are cloned rather than shared, so a cloned command on the undo stack
            // cannot be altered through the original's snapshots.
            CommandConvertDocument cloned = new CommandConvertDocument(CommandName, m_controller);
            cloned.m_initialDocument = m_initialDocument == null ? null : (IDocument)m_initialDocument.Clone();
            cloned.m_convertedDocument = m_convertedDocument == null ? null : (IDocument)m_convertedDocument.Clone();
            cloned.m_documentPreviouslyModified = m_documentPreviouslyModified;
            CopyTo(cloned);
            return cloned;
        }

        #endregion

        #region ICommand Members
        /// <summary>
        /// Tool Tip associated to CommandConvertDocument.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandConvertDocument");
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Convert a TextConverter Document to a Remote Recognizer Document.
        /// </summary>
        /// <param name="document">Document to convert.</param>
        /// <returns></returns>
        private bool ConvertDocument(IDocument document)
        {
            // Any exception thrown while the dialog runs is logged and treated like a cancel,
            // returning false.
            ConversionDialog conversionDialog = new ConversionDialog(document);
            try
            {
                DialogResult result = conversionDialog.ShowDialog(m_controller.View as IWin32Window);
                return (result == DialogResult.OK);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Update the current document with the given update document.
        /// </summary>
        /// <param name="updatedDocument">Update document to be the current document.</param>
        private void UpdateActiveDocumentWith(IDocument updatedDocument)
        {
            // Update the current document
            for (int i = 0; i < m_controller.ActiveDocument.Pages.Count; ++i)
            {
                IArea areaToUpdate;

                // Areas are matched by name on the same page index, so the updated document must
                // have at least as many pages and an area for every name in the active document.
                foreach (IArea area in m_controller.ActiveDocument.Pages[i].Areas)
                {
                    // Fields are copied into the existing area objects instead of replacing the
                    // document, so references held elsewhere to these areas stay valid.
                    areaToUpdate = updatedDocument.Pages[i].Areas[area.Name];

                    area.Segment = areaToUpdate.Segment;
                    area.RecognitionDirty = areaToUpdate.RecognitionDirty;

                    // The recognition result is mirrored: copied when the source has one and
                    // removed when it does not, so undo also clears a result that conversion
                    // added.
                    if (areaToUpdate.CustomAttributes.Contains("calbelia_recognition_result"))
                    {
                        area.CustomAttributes["calbelia_recognition_result"] = areaToUpdate.CustomAttributes["calbelia_recognition_result"];
                    }
                    else if (area.CustomAttributes.Contains("calbelia_recognition_result"))
                    {
                        area.CustomAttributes.Remove("calbelia_recognition_result");
                    }
                }
            }
        }
        #endregion //Private methods
    }
}
