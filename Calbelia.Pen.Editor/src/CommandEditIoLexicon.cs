using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Lexicons;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Lexicons;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// Command for editing an ink object dictionary
    /// </summary>
    public class CommandEditIoLexicon : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandEditIoLexicon(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Edits the IO software lexicon in a modal form and saves it only when the user confirms
        /// with OK.
        /// </summary>
        public override void Execute(object sender, System.EventArgs e)
        {
            // we initiate the dictionary editor form
            DictionaryEditorForm form = new DictionaryEditorForm(DictionaryType.Io);

            ILexicon ioSoftwareLexicon = LexiconsManager.GetManager().IoSoftwareLexicon;

            // and set its dictionary to our dictionary
            form.Dictionary = ioSoftwareLexicon.Words;

            // we show the form
            DialogResult result = form.ShowDialog();

            // if ok was pressed
            if (result == DialogResult.OK)
            {
                // set the dictionary to the edited version
                ioSoftwareLexicon.Words = form.Dictionary;

                // save it
                LexiconSerializer.Save(
                    ioSoftwareLexicon,
                    LexiconsConfiguration.GetIOLexiconPath(ioSoftwareLexicon.Id.Name));
            }
        }

        /// <summary>
        /// The tool tip shown when placing the cursor over the related button.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandEditIOLexicon");
            }
        }
    }
}
