using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandCenterPages.
    /// </summary>
    public class CommandCenterPages : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandCenterPages"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandCenterPages(string commandName, DocumentEditorController controller) : base(commandName)
        {
            // Centering reuses the view's layout refresh, as fit-to-view does.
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
            // The view centres the pages during its layout pass, based on the current preview
            // style.
            m_controller.View.UpdateUI();
        }
    }
}
