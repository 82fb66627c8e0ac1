using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandHScrollPage.
    /// </summary>
    public class CommandHScrollPage : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandHScrollPage"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandHScrollPage(string commandName, DocumentEditorController controller) : base( commandName)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Obtient une valeur indiquant si l'exécution de la commande est faisable. Cette méthode sert à faire démarrer ou non cette commande.
        /// </summary>
        public override bool Runnable
        {
            get
            {
                return m_controller.Document != null;
            }
        }

        /// <summary>
        /// Exécute cette instance.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">L'<see cref="System.EventArgs"/> instance contenant les données de l'évènement.</param>
        public override void Execute(object sender, EventArgs e)
        {
            // Scrolling is delegated to the view, which owns the scroll position.
            m_controller.View.HScrollPage();
        }
    }
}
