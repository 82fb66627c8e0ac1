using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandInflatePageContext.
    /// </summary>
    public class CommandInflatePageContext : DefaultCommandContext
    {
        /// <summary>
        /// A multiplier applied to the current scale, for example 1.25 to zoom in or 0.8 to zoom
        /// out.
        /// </summary>
        private float m_inflateFactor;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandInflatePageContext"/>.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="eventType">Type of event.</param>
        /// <param name="inflateFactor">Le facteur d'inflate.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandInflatePageContext(object control, AbstractEvents eventType, float inflateFactor, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel ) : base(control, eventType, controller,contextualHelpStatusBarPanel)
        {
            m_inflateFactor = inflateFactor;
        }

        /// <summary>
        /// Permet d'obtenir les arguments de la commande.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // The new scale is relative to the current one: scale 1.0 with a factor of 1.25
                // gives 1.25, and a second step gives about 1.56.
                return m_controller.View.SelectedPageControl.Scale*m_inflateFactor;
            }
        }
    }
}
