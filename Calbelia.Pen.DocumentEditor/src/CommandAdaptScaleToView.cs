using System;

using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Classe CommandAdaptScaleToView.
    /// </summary>
    public class CommandAdaptScaleToView : AbstractCommand
    {
        /// <summary>
        /// The controller is shared with the view; this command only reads from it and asks the
        /// view to refresh.
        /// </summary>
        protected DocumentEditorController	m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandAdaptScaleToView"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandAdaptScaleToView(string commandName, DocumentEditorController controller) : base(commandName)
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
                // Fitting needs a document to lay out; without one the command stays disabled.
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
            // Fitting is done by the view's own layout pass. The chosen preview style decides the
            // resulting scale.
            m_controller.View.UpdateUI();
        }
        
        /// <summary>
        /// Obtient une brève description du comportement de la commande destinée à l'utilisateur. Par défaut, c'est le contenu de la ressource "CommandXXXXXToolTip" qui est utilisé.
        /// </summary>
        /// <value>Description.</value>
        public override string ToolTip
        {
            get
            {
                // The tooltip is the fit-to-window text, not one named after this class.
                return Resources.Manager.GetString("CommandFitToWindowToolTip");
            }
        }
    }
}
