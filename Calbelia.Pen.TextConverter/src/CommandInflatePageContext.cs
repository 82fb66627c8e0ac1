using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using static Calbelia.Pen.PageEditor.PageControl;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Create Inflate context for command Inflate.
	/// </summary>
    public class CommandInflatePageContext : DefaultCommandContext
    {
        #region data
        /// <summary>
        /// Inflate factor for inform command
        /// </summary>
        private float m_inflateFactor;
        #endregion

        /// <summary>
        /// Builds a command context.
        /// </summary>
        /// <param name="control">Control that has requested the command execution.</param>
        /// <param name="eventType">Event that has triggered the command execution (e.g. Click, KeyDow, ...).</param>
        /// <param name="inflateFactor">Inflate factor for inform command.</param>
        /// <param name="controller">The text converter controller.</param>
        public CommandInflatePageContext(object control, AbstractEvents eventType, float inflateFactor, TextConverterController controller)
            :base(control, eventType, controller)
        {
            // The factor is multiplied, not added: values above 1 enlarge and values below 1
            // shrink.
            m_inflateFactor = inflateFactor;
        }

        /// <summary>
        /// Get the resulting scaling factor for inflate command
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // The factor is applied to the page's scale at the moment of invocation, so
                // repeated use compounds; for example a scale of 1.0 with factor 1.25 gives 1.25,
                // then 1.5625.
                return m_controller.View.DocumentEditor.SelectedPageControl.Scale*m_inflateFactor;
            }
        }
    }
}
