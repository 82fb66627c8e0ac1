/*
 * Context whose argument is the pen color held by the given color menu item, read each time
 * CommandArgs is requested, so a color picked in that menu reaches the command.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Editor
{
	public class CommandSetStrokeColorContext : DefaultCommandContext
	{
        private MenuItemPenColor m_colorMenuItem;
			
		public CommandSetStrokeColorContext (
			object						control,
			AbstractEvents				eventType,
			MenuItemPenColor colorMenuItem,
			EditorController controller) 
			: base (control, eventType, controller)
		{
            m_colorMenuItem = colorMenuItem;
		}

		public override object CommandArgs
		{
			get 
			{
                return (m_colorMenuItem.CurrentPenColor);
			}
		}
    }
}
