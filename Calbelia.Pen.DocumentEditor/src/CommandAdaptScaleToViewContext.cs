using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Base context for the editor's commands. Its tooltip target is the status bar panel, so help
    /// text shows there instead of in a popup.
    /// </summary>
    public class DefaultCommandContext : DefaultCommandInvocationContext
    {
        protected DocumentEditorController	m_controller			= null;
        protected StatusBarPanel			m_contextualHelpStatusBarPanel = null;

        /// <summary>
        /// Without a controller, any override that reads m_controller would throw; only the base
        /// behaviour is usable.
        /// </summary>
        public DefaultCommandContext(object control, AbstractEvents eventType, StatusBarPanel contextualHelpStatusBarPanel ) : this( control, eventType, null, contextualHelpStatusBarPanel )
        {
        }

        /// <summary>
        /// Default constructor of the context
        /// </summary>
        /// <param name="control"></param>
        /// <param name="eventType"></param>
        public DefaultCommandContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel ) : base( control, eventType )
        {
            // This may be null when the short constructor is used.
            m_controller = controller;
            m_contextualHelpStatusBarPanel = contextualHelpStatusBarPanel;
        }

        /// <summary>
        /// Get the tooltip target
        /// </summary>
        public override object ToolTipTarget { get { return m_contextualHelpStatusBarPanel; } }
    }

    /// <summary>
    /// Classe CommandAdaptScaleToViewContext.
    /// </summary>
	public class CommandAdaptScaleToViewContext : DefaultCommandContext
	{
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandAdaptScaleToViewContext"/>.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="eventType">Type of event.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandAdaptScaleToViewContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
        }

        /// <summary>
        /// Devise si la commande est activé ou non.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="e">L'<see cref="System.EventArgs"/> instance contenant les données de l'évènement.</param>
        /// <returns>True si le context est actif, false sinon.</returns>
        public override bool Activated(object control, EventArgs e)
        {
            // This is active in every preview style except Zoom. CommandCenterPagesContext uses
            // the opposite test, so exactly one of the two is active.
            return m_controller.View.PreviewStyle != DocumentEditorView.PreviewStyleType.Zoom;
        }
    }
}
