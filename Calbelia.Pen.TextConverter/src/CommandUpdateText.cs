using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Command base to Cut, paste or keyPress.
	/// </summary>
	public class CommandUpdateText : AbstractReversibleCommand
	{
        /// <summary>
        /// Shared by all instances of the command.
        /// </summary>
        static private Diagnostics.Log.Log Log = new Diagnostics.Log.Log();
		#region data
		/// <summary>
		/// Text selection currently selected inside text editor before setting up the command.
		/// </summary>
		protected TextSelectionInfo m_currentSelection;
		/// <summary>
		/// Text selection previously selected inside text editor before setting up the command.
		/// </summary>
		protected TextSelectionInfo m_lastSelection;
		/// <summary>
		/// Text Items removed from the document.
		/// </summary>
		protected TextItem[] m_lastSelectedItems;
		/// <summary>
		/// Text selection of the text added to the textEditor (TextBox).
		/// </summary>
		protected TextSelectionInfo m_addedSelection;
		/// <summary>
		/// Text selection of the text deleted from the textEditor (TextBox).
		/// </summary>
		protected TextSelectionInfo m_deletedSelection;
		/// <summary>
		/// Previous text item position.
		/// </summary>
		protected TextItem m_deletedItem;
		/// <summary>
		/// Modified flag.
		/// </summary>
		protected bool m_documentPreviouslyModified;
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
		public CommandUpdateText(string commandName, TextConverterController controller)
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
				// Disabled while the controller is filling the text programmatically, so those
				// changes are not recorded as user edits.
				return base.Runnable && m_controller.ActiveDocument != null && !m_controller.InitializingText;
			}
		}
		#endregion //properties

		#region IUndoRedoCommand Members

		/// <summary>
		/// Set up the command before its execution.
		/// </summary>
        /// <param name="commandArgs">The new selection.</param>
        public override void SetUp(object commandArgs)
		{
            // Caller passes the selection after the edit; the selection before it comes from the
            // controller.
            m_currentSelection = (TextSelectionInfo)commandArgs;
			if (m_controller.NavigationTrackNeeded)
                m_controller.TrackNavigation(m_currentSelection);
            // The flag is cleared before the previous selection is read, so this edit is measured
            // against a fresh state.
            m_controller.SelectionAndTextLengthHasChanged = false;
			m_lastSelection = m_controller.LastSelection;
			// Added and deleted selections are reset so at most one of them is filled by Execute.
			m_addedSelection = null;
			m_deletedSelection = null;
			m_deletedItem = null;
            // Captured before execution so undo can restore the prior modified state.
            m_documentPreviouslyModified = m_controller.View.DocumentEditor.Controller.DocumentIsModified;
		}
		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender">Object referring to the sender.</param>
		/// <param name="e">Event related.</param>
		public override void Execute(object sender, EventArgs e)
		{
			// Get caret infos before deleting text items
			char lastCharAtCaret = m_controller.LastCharAtCaret;
			// Both caret characters are read before deleting, since deletion changes what the
			// controller reports.
			char lastCharBeforeCaret = m_controller.LastCharBeforeCaret;
			
			// Delete and get the selection for undo
			m_lastSelectedItems = m_controller.TextDocument.Delete(m_lastSelection);
			// Total number of character types minus boxes not yet recognized
			int charLengthDiff = m_controller.View.ConversionResult.Length - m_controller.RegisteredTextLength;
			// A positive difference means text was added; zero or negative is handled as a
			// deletion. Example: view length 12, registered length 10 gives two characters
			// inserted at the previous selection start.
			if (charLengthDiff > 0)
			{
				// Something was added to the current selection
				string addedTxt = m_controller.View.ConversionResult.Substring(m_lastSelection.FirstCharIndex, charLengthDiff);
				// store selection representing added text
				m_addedSelection = new TextSelectionInfo(m_lastSelection.FirstCharIndex, charLengthDiff, addedTxt);
				// Text Edit insertion
				m_controller.TextDocument.Insert(m_addedSelection, m_lastSelectedItems.Length > 0 ? m_lastSelectedItems[0] : null);
			}
			else
			{
				// Something was deleted
				string txtDeleted = m_currentSelection.FirstCharIndex == m_lastSelection.FirstCharIndex ? 
					lastCharAtCaret.ToString() : lastCharBeforeCaret.ToString();
				// store selection representing deleted text
				m_deletedSelection = new TextSelectionInfo(m_currentSelection.FirstCharIndex, Math.Abs(charLengthDiff), txtDeleted);
				// Text Edit deletion
				TextItem[] txtItem = m_controller.TextDocument.Delete(m_deletedSelection);
				// The removed item is kept so undo can reinsert the same item.
				m_deletedItem = txtItem.Length > 0 ? txtItem[0] : null;
			}
			// Document as been modified
			m_controller.View.DocumentEditor.Controller.DocumentIsModified = true;

			// Ensure the ink insertion point is visible in the DocumentEditor
			m_controller.EnsureInkVisible(m_currentSelection);
		}

		/// <summary>
		/// Undo a command execution.
		/// </summary>
		public override void Undo()
		{
			// Blocks Runnable for update commands, so resetting the text box does not record a new
			// edit.
			m_controller.InitializingText = true;
            // The view text is rebuilt in a local string and assigned once, avoiding intermediate
            // change events.
            string txtView = m_controller.View.TextEditor.TextBox.Text;
			
			// There was additional text typed
			if (m_addedSelection != null && m_addedSelection.Length != 0)
			{
				// Remove the additional text
				txtView = txtView.Remove(m_addedSelection.FirstCharIndex, m_addedSelection.Length);
				// Undo text Edit insertion
				m_controller.TextDocument.Delete(m_addedSelection);
			}
			// There was text deleted
			else if (m_deletedSelection != null && m_deletedSelection.Length != 0)
			{
				// Add the deleted text position
				txtView = txtView.Insert(m_deletedSelection.FirstCharIndex, m_deletedSelection.Text);
				// Undo text Edit deletion
				m_controller.TextDocument.Insert(m_deletedSelection, m_deletedItem);
			}

			// There was text selected and deleted before 
			if (m_lastSelection.Length != 0)
			{
				// Put selected text back in txtView
				txtView = txtView.Insert(m_lastSelection.FirstCharIndex, m_lastSelection.Text);
				// Undo Delete
				// and Insert text items previously selected
				for (int i = 0; i < m_lastSelection.Length; i++)
				{
					// Compute position relatively to the actual TextBoundElement position
					TextSelectionInfo selection = new TextSelectionInfo(m_lastSelection.FirstCharIndex + i, 1,
						m_lastSelection.Text[i].ToString());
					// Undo text Edit deletion
					m_controller.TextDocument.Insert(selection, m_lastSelectedItems[i]);
				}
			}
            (m_controller.View.DocumentEditor as UserControl).Focus();
            // The document editor receives focus first, then the text box, after the text is
            // replaced.
            m_controller.View.TextEditor.TextBox.Text = txtView;
            // Restores the selection that existed before the edit.
            m_controller.View.TextEditor.TextBox.Select(m_lastSelection.FirstCharIndex, m_lastSelection.Length);
            m_controller.View.TextEditor.TextBox.Focus();
			
			// Restore Modified flag.
            m_controller.View.DocumentEditor.Controller.DocumentIsModified = m_documentPreviouslyModified;

			// Ensure the ink insertion point is visible in the DocumentEditor
			m_controller.EnsureInkVisible(m_lastSelection);
			// Cleared only at the end; an exception before this line leaves further text edits
			// disabled.
			m_controller.InitializingText = false;
		}
		/// <summary>
		/// Redo a command execution.
		/// </summary>
		public override void Redo()
		{
			// Blocks Runnable for update commands while the text is reapplied.
			m_controller.InitializingText = true;
            // The view text is rebuilt locally and assigned once.
            string txtView = m_controller.View.TextEditor.TextBox.Text;
			
			// There was text selected and deleted before 
			if (m_lastSelection.Length != 0)
			{
				// Remove the deleted text position
				txtView = txtView.Remove(m_lastSelection.FirstCharIndex, m_lastSelection.Length);
				// Redo text Edit deletion
				m_controller.TextDocument.Delete(m_lastSelection);
			}
			

			// There was additional text typed
			if (m_addedSelection != null && m_addedSelection.Length != 0)
			{
				// Insert the additional text
				txtView = txtView.Insert(m_addedSelection.FirstCharIndex, m_addedSelection.Text);
				// Redo text Edit insertion
				m_controller.TextDocument.Insert(m_addedSelection, 
					m_lastSelectedItems.Length > 0 ? m_lastSelectedItems[0] : null);
			}
			// There was text deleted
			else if (m_deletedSelection != null && m_deletedSelection.Length != 0)
			{
				// Remove the deleted text
				txtView = txtView.Remove(m_deletedSelection.FirstCharIndex, m_deletedSelection.Length);
				// Redo text Edit deletion
				m_controller.TextDocument.Delete(m_deletedSelection);
			}

            (m_controller.View.DocumentEditor as UserControl).Focus();
            // The document editor receives focus first, then the text box, after the text is
            // replaced.
            m_controller.View.TextEditor.TextBox.Text = txtView;
            // Restores the selection the user had right after the original edit.
            m_controller.View.TextEditor.TextBox.Select(m_currentSelection.FirstCharIndex, m_currentSelection.Length);
            m_controller.View.TextEditor.TextBox.Focus();

            // Set the modified flag.
            m_controller.View.DocumentEditor.Controller.DocumentIsModified = true;

			// Ensure the ink insertion point is visible in the DocumentEditor
			m_controller.EnsureInkVisible(m_currentSelection);
			// Cleared only at the end; an exception before this line leaves further text edits
			// disabled.
			m_controller.InitializingText = false;
		}

		/// <summary>
		/// Clone the command.
		/// </summary>
		public override object Clone()
		{
			// Selections and the item array are cloned; m_deletedItem is shared with the original.
			CommandUpdateText cloned = new CommandUpdateText(CommandName, m_controller);
			cloned.m_currentSelection = (TextSelectionInfo)m_currentSelection.Clone();
			cloned.m_lastSelection = (TextSelectionInfo)m_lastSelection.Clone();
			// Array.Clone is shallow: the array is new but the TextItem objects inside are shared.
			cloned.m_lastSelectedItems = (TextItem[])m_lastSelectedItems.Clone();
			cloned.m_addedSelection = m_addedSelection == null ? null : (TextSelectionInfo)m_addedSelection.Clone();
			cloned.m_deletedSelection = m_deletedSelection == null ? null : (TextSelectionInfo)m_deletedSelection.Clone();
			cloned.m_deletedItem = m_deletedItem;
			cloned.m_documentPreviouslyModified = m_documentPreviouslyModified;
			CopyTo(cloned);
			return cloned;
		}

		#endregion
	}
}
