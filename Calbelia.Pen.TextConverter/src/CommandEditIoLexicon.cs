using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Lexicons;
using Calbelia.Pen.Lexicons;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command EditIoLexicon.
	/// </summary>
	public class CommandEditIoLexicon : AbstractCommand
	{
		#region data
		/// <summary>
		/// Controller TextConverter accesor.
		/// </summary>
		protected TextConverterController m_controller = null;
		#endregion //data

		#region constructors

		/// <summary>
		/// Initialize a new command and need to refer to a TextConverter controller class.
		/// </summary>
		/// <param name="commandName">Command Name.</param>
		/// <param name="controller">A TextConverter controller to access to all data and class elements.</param>
		public CommandEditIoLexicon(string commandName, TextConverterController controller)
			: base(commandName)
		{
			m_controller = controller;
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
            DictionaryEditorForm dictionaryEditorForm = new DictionaryEditorForm(DictionaryType.IO);

            // The manager's software lexicon is edited in place; the edited word list is assigned
            // back and saved only when the user confirms.
            ILexicon ioLexicon = LexiconsManager.GetManager().IoSoftwareLexicon;
            dictionaryEditorForm.Dictionary = ioLexicon.Words;

            // Closing the editor any way other than OK discards the edits and writes nothing to
            // disk.
            if (dictionaryEditorForm.ShowDialog() == DialogResult.OK)
            {
                ioLexicon.Words = dictionaryEditorForm.Dictionary;
                // The file path is derived from the lexicon's Id name, so it is saved over the
                // file it was loaded from for that name.
                LexiconSerializer.Save(ioLexicon, LexiconsConfiguration.GetIOLexiconPath(ioLexicon.Id.Name));
            }
		}
        /// <summary>
        /// Tool Tip associated to CommandEditLexicon.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandEditIOLexicon");
            }
        }
        #endregion
	}
}
