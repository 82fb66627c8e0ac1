/*
 * Shows the properties of a document and marks the editor's document modified when they change.
 * SetUp stores the document passed in as command arguments, and Execute shows that stored document
 * through the shared PropertyController, so SetUp must first run with an IDocument.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;
using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to view/change the selected document's properties.
    /// </summary>
    public class CommandProperties : AbstractCommand
    {
        protected IDocument m_document;
        protected DocumentEditorController m_controller = null;

        public CommandProperties(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void SetUp(object commandArgs)
        {
            // Arguments that are not an IDocument leave the previously stored document in place.
            if( commandArgs is IDocument )
            {
                m_document = commandArgs as IDocument;
            }
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            PropertyController propertyController = PropertyController.GetInstance();
            // For a document nested in the trash, editing is allowed only when the controller
            // reports IsEditor; any other document is always editable.
            propertyController.Editable = m_controller.Document.NestedInTrash ? m_controller.IsEditor : true;
            propertyController.ShowProperties( m_document );

            // The modified flag is only ever raised here, never cleared, so a showing with no
            // changes keeps any earlier modified state.
            if (propertyController.HasChanged)
            {
                m_controller.DocumentIsModified = true;
            }
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.Resources.Manager.GetString("CommandPropertiesToolTip");
            }
        }
    }
}
