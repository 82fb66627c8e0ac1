/*
 * Invocation contexts that tie editor commands to controls and to the editor controller. All of
 * them send tool tips to the view's contextual help panel. The derived contexts either enable a
 * command only while a document is open or compute the argument the command receives when it runs.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Editor
{
    public class DefaultCommandContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// Shared by every derived context to reach the view and the document editor.
        /// </summary>
        protected EditorController m_controller = null;

        public DefaultCommandContext(
            object control,
            AbstractEvents eventType,
            EditorController controller)
            : base(control, eventType)
        {
            m_controller = controller;
        }

        public override object ToolTipTarget
        {
            get
            {
                // Tool tips appear in the view's contextual help panel, not in a floating tip
                // window.
                return m_controller.View.ContextualHelpPanel;
            }
        }
    }

    public class CommandActiveDocumentContext : DefaultCommandContext
    {
        public CommandActiveDocumentContext(object control, AbstractEvents eventType, EditorController controller)
            : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// commandRunnable is ignored: the command is enabled exactly when the document editor
        /// holds a document.
        /// </summary>
        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.OneFileIsOpen;
        }

        public override object CommandArgs
        {
            get
            {
                // The command receives the document editor's current document as its argument.
                return m_controller.View.DocumentEditor.Controller.Document;
            }
        }
    }

    public class CommandInflatePageContext : DefaultCommandContext
    {
        /// <summary>
        /// Fixed at construction; it is applied to whatever scale the selected page has at the
        /// moment of invocation.
        /// </summary>
        float m_inflateFactor;

        public CommandInflatePageContext(object control, AbstractEvents eventType, float inflateFactor, EditorController controller)
            : base(control, eventType, controller)
        {
            m_inflateFactor = inflateFactor;
        }


        public override object CommandArgs
        {
            get
            {
                // Computed on each read. For example, a page scale of 0.8 with a factor of 1.25
                // gives 1.0, and a factor of 0.5 on scale 1.0 gives 0.5.
                return m_controller.View.DocumentEditor.SelectedPageControl.Scale * m_inflateFactor;
            }
        }
    }

    public class CommandIoTagsContext : DefaultCommandContext
    {
        public CommandIoTagsContext(object control, AbstractEvents eventType, EditorController controller)
            : base(control, eventType, controller)
        {
        }


        /// <summary>
        /// Only the enabled state differs from the base context; the command arguments stay the
        /// base context's.
        /// </summary>
        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.OneFileIsOpen;
        }
    }

}
