using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandFitToWidthButtonContext.
    /// </summary>
    public class CommandFitToWidthButtonContext : DefaultCommandContext
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandFitToWidthButtonContext"/>.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="eventType">Type d'évènement.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandFitToWidthButtonContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel ) : base(control, eventType, controller,contextualHelpStatusBarPanel)
        {
        }

        /// <summary>
        /// Devise si le bouton "FitToWidth" doit être activé.
        /// </summary>
        /// <param name="commandRunnable">True si la commande peut être lancée, false sinon.</param>
        /// <returns>True si le bouton doit être activé, false sinon.</returns>
        public override bool Marked(bool commandRunnable)
        {
            // The button shows as checked only while the preview is in FitToWidth.
            return m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.FitToWidth;
        }
    }
}
