/*
 * Base context for organizer commands: it keeps the shared controller for subclasses, ties
 * visibility to the bound UI element, and sends tooltips to the view's contextual help panel.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.Organizer
{
	public class DefaultCommandContext : DefaultCommandInvocationContext
	{
		protected OrganizerController m_controller = null;
	
		public DefaultCommandContext(object control, AbstractEvents eventType, OrganizerController controller) : base (control, eventType) 
		{
			m_controller = controller;
		}
	
		public override bool Visible(bool commandRunnable)
		{
			// Mirrors the Visible property of a control, menu item or toolbar button; any other
			// bound object counts as visible, and the commandRunnable flag is ignored.
			if (ControlInstance is System.Windows.Forms.Control)
				return (ControlInstance as System.Windows.Forms.Control).Visible;
			else if (ControlInstance is System.Windows.Forms.MenuItem)
				return (ControlInstance as System.Windows.Forms.MenuItem).Visible;
			else if (ControlInstance is System.Windows.Forms.ToolBarButton)
				return (ControlInstance as System.Windows.Forms.ToolBarButton).Visible;
			return true;
		}
	
		public override object ToolTipTarget
		{
			get
			{
				return m_controller.View.ContextualHelpPanel ;
			}
		}
	}
}
