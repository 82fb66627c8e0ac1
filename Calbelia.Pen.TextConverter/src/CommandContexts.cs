using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.ExceptionHandling;
using Calbelia.Resources.Core;
using System;
using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
    #region Default context

    /// <summary>
    /// Context holding tooltip target only
    /// </summary>
    public class DefaultCommandContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// Links the command context to the controller
        /// </summary>
        protected TextConverterController m_controller = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control holding the command</param>
        /// <param name="eventType">Event type</param>
        /// <param name="controller">Main controller</param>
        public DefaultCommandContext(object control, AbstractEvents eventType, TextConverterController controller) : 
base(control, eventType)
        {
            // Every derived context reads the controller and its view through this field, so it
            // must be set before any Enabled, Marked or CommandArgs call.
            m_controller = controller;
        }

        /// <summary>
        /// Blinking tooltip target
        /// </summary>
        public override object ToolTipTarget
        {
            // The blinking target is always the view's contextual help panel, whatever control the
            // command is attached to.
            get
            {
                // For command in toolbar, text aside to be blinked
                return m_controller.View.ContextualHelpPanel;
            }
        }
    }
    #endregion

    #region Document context

    /// <summary>
    /// Active document context
    /// </summary>
    public class CommandActiveDocumentContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control holding the command</param>
        /// <param name="eventType">Event type</param>
        /// <param name="controller">Main controller</param>
        public CommandActiveDocumentContext(
            object control, 
            AbstractEvents eventType, 
            TextConverterController controller) : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Command enabled or not
        /// </summary>
        /// <param name="commandRunnable">Command runnability</param>
        /// <returns>True if command is enabled, false otherwise</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // The commandRunnable flag is ignored here; enablement depends only on whether a
            // document is open.
            return m_controller.ActiveDocument != null;
        }

        /// <summary>
        /// Argument passed to command
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // May be null when no document is open, which matches the disabled state reported
                // by Enabled.
                return m_controller.ActiveDocument;
            }
        }
    }
    #endregion

    #region Lexicon context

    /// <summary>
    /// Class handling the command "Add All Words to IO Lexicon"
    /// </summary>
    public class CommandAddAllWordsToIoLexicon : AbstractCommand
    {
        /// <summary>
        /// Links the command with it's controller
        /// </summary>
        protected TextConverterController m_controller = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller">Main controller</param>
        public CommandAddAllWordsToIoLexicon(string commandName, TextConverterController controller) : base(commandName)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Returns the command runnability, including active document presence
        /// </summary>
        public override bool Runnable
        {
            get
            {
                // Both the base condition and an open document are required, so the command cannot
                // run on an empty workspace.
                return base.Runnable && m_controller.ActiveDocument != null;
            }
        }

        /// <summary>
        /// Process the command
        /// </summary>
        /// <param name="sender">Invoker</param>
        /// <param name="e">Event arguments</param>
        public override void Execute(object sender, EventArgs e)
        {
            // No selection is needed; the controller works on the whole active document.
            m_controller.AddAllWordsToIoLexicon();
        }

        /// <summary>
        /// Command tooltip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return Pen.Resources.Manager.GetString("CommandAddAllWordsToIoLexicon");
            }
        }
    }

    /// <summary>
    /// Class handling the command "Add Word to IO Lexicon"
    /// </summary>
    public class CommandAddWordToIoLexicon : AbstractCommand
    {
        /// <summary>
        /// Current selection that the command acts on
        /// </summary>
        protected TextSelectionInfo m_currentSelection;
		
        /// <summary>
        /// Links the command with it's controller
        /// </summary>
        protected TextConverterController m_controller = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller">Main controller</param>
        public CommandAddWordToIoLexicon(string commandName, TextConverterController controller) : base(commandName)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Returns the command runnability, including active document presence
        /// </summary>
        public override bool Runnable
        {
            get
            {
                // Same rule as the add-all command: without an active document the command is not
                // runnable.
                return base.Runnable && m_controller.ActiveDocument != null;
            }
        }

        /// <summary>
        /// Called before running the command
        /// </summary>
        /// <param name="commandArgs">Arguments passed to the command</param>
        public override void SetUp(object commandArgs)
        {
            // The argument is expected to be the TextSelectionInfo built by
            // CommandTextSelectionContext; any other type throws InvalidCastException here.
            m_currentSelection = (TextSelectionInfo)commandArgs;
        }

        /// <summary>
        /// Process the command
        /// </summary>
        /// <param name="sender">Invoker</param>
        /// <param name="e">Event arguments</param>
        public override void Execute(object sender, EventArgs e)
        {
            // The controller acts on its own current word, not on the selection stored in SetUp.
            m_controller.AddCurrentWordToIoLexicon();
        }

        /// <summary>
        /// Command tooltip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return Pen.Resources.Manager.GetString("CommandAddWordToIoLexicon");
            }
        }
    }

    /// <summary>
    /// Text selection context
    /// </summary>
    public class CommandTextSelectionContext : DefaultCommandContext
    {
        /// <summary>
        /// Link to text editor
        /// </summary>
        protected TextBoxBase m_textBox;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control holding the command</param>
        /// <param name="eventType">Event type</param>
        /// <param name="controller">Main controller</param>
        public CommandTextSelectionContext(
            object control, 
            AbstractEvents eventType, 
            TextConverterController controller) : base(control, eventType, controller)
        {
            // The text box is captured once at construction, so the view's text editor must
            // already exist when this context is created.
            m_textBox = m_controller.View.TextEditor.TextBox;
        }

        /// <summary>
        /// Argument passed to command
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // A new snapshot of the selection is taken on every read, so the command sees the
                // selection as it is at invocation time. With nothing selected it holds the caret
                // position, a length of 0 and an empty string.
                return new TextSelectionInfo(
                    m_textBox.SelectionStart, 
                    m_textBox.SelectionLength,
                    m_textBox.SelectedText);
            }
        }
    }

    /// <summary>
    /// Command Add Word to IO Lexicon context
    /// </summary>
    public class CommandAddWordToIoLexiconContext : CommandTextSelectionContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control holding the command</param>
        /// <param name="eventType">Event type</param>
        /// <param name="controller">Main controller</param>
        public CommandAddWordToIoLexiconContext(
            object control, 
            AbstractEvents eventType, 
            TextConverterController controller) : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Command enabled or not
        /// </summary>
        /// <param name="commandRunnable">Command runnability</param>
        /// <returns>True if command is enabled, false otherwise</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // The entry is enabled only when the base allows it and the current word is not
            // already in a lexicon, so a word cannot be offered twice.
            return base.Enabled(commandRunnable) && !m_controller.CurrentWordIsInLexicons;
        }

        /// <summary>
        /// Command descriptive text
        /// </summary>
        public override string Text
        {
            get
            {
                // The current word's text is inserted into the resource format string, so the menu
                // label names the word it will add; a null CurrentWord throws here.
                return string.Format(Pen.Resources.Manager.GetString("AddWordToIoLexicon"), m_controller.CurrentWord.Text);
            }
        }

        /// <summary>
        /// Command descriptive default text
        /// </summary>
        public override string DefaultText
        {
            get
            {
                // Used where no word-specific text is available, so it must not depend on
                // CurrentWord.
                return Pen.Resources.Manager.GetString("AddWordToIoLexiconDefault");
            }
        }
    }
    #endregion

    #region Options related contexts

    /// <summary>
    /// TextConverter Auto highlight context.
    /// </summary>
    public class CommandAutoHighlightContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control holding the command</param>
        /// <param name="eventType">Event type</param>
        /// <param name="controller">Main controller</param>
        public CommandAutoHighlightContext(object control, AbstractEvents eventType, TextConverterController controller) : 
            base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Auto highlight option marking (used when using menu items)
        /// </summary>
        /// <param name="commandRunnable">Command runnability</param>
        /// <returns>True if option is marked, false otherwise</returns>
        public override bool Marked(bool commandRunnable)
        {
            // The check mark mirrors the view's current setting rather than a stored copy, so it
            // stays in sync however the option was changed.
            return m_controller.View.AutoHighlightWord;
        }
    }

    /// <summary>
    /// TextConverter Auto scroll ink context.
    /// </summary>
    public class CommandAutoScrollContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control holding the command</param>
        /// <param name="eventType">Event type</param>
        /// <param name="controller">Main controller</param>
        public CommandAutoScrollContext(object control, AbstractEvents eventType, TextConverterController controller) : 
            base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Auto scroll option marking (used when using menu items)
        /// </summary>
        /// <param name="commandRunnable">Command runnability</param>
        /// <returns>True if option is marked, false otherwise</returns>
        public override bool Marked(bool commandRunnable)
        {
            // Like auto highlight, the check mark is read live from the view each time the menu is
            // shown.
            return m_controller.View.AutoScrollInk;
        }
    }
    #endregion
}
