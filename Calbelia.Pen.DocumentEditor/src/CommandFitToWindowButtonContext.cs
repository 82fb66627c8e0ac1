using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandFitToWindowButtonContext.
    /// </summary>
    public class CommandFitToWindowButtonContext : DefaultCommandContext
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandFitToWindowButtonContext"/>.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="eventType">Type d'évènement.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandFitToWindowButtonContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel ) : base(control, eventType, controller,contextualHelpStatusBarPanel)
        {
        }

        /// <summary>
        /// Devise si le bouton "FitToWindow" doit être activé.
        /// </summary>
        /// <param name="commandRunnable">True si la commande peut être lancée, false sinon.</param>
        /// <returns>True si le bouton doit être activé, false sinon.</returns>
        public override bool Marked(bool commandRunnable)
        {
            // The two-page layout also counts as fit-to-window, so the button stays checked in
            // both.
            return m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.TwoPages
                || m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.FitToWindow;
        }
    }
}
