/*
 * Context whose argument is the current pen width of the given width menu item, read anew each
 * time CommandArgs is requested.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Editor
{
	public class CommandSetStrokeWidthContext : DefaultCommandContext
	{
        private MenuItemPenWidth m_widthMenuItem;
			
		public CommandSetStrokeWidthContext (
			object						control,
			AbstractEvents				eventType,
			MenuItemPenWidth widthMenuItem,
			EditorController controller) 
			: base (control, eventType, controller)
		{
            m_widthMenuItem = widthMenuItem;
		}

		public override object CommandArgs
		{
			get 
			{
                return (m_widthMenuItem.CurrentPenWidth);
			}
		}
	}
}
