using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandCenterPagesContext.
    /// </summary>
	public class CommandCenterPagesContext : DefaultCommandContext
	{
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandCenterPagesContext"/>.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="eventType">Type d'évènement.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandCenterPagesContext(object control, ControlEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base( control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        /// <summary>
        /// Devise si la commande peut être utilisé.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="e">Argument de l'évènement.</param>
        /// <returns>True si la commande est activé, false sinon.</returns>
        public override bool Activated(object control,EventArgs e)
        {
            // This is active only in Zoom, the opposite of CommandAdaptScaleToViewContext.
            return m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.Zoom;
        }
    }
}
