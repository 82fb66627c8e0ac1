/*
 * Builds a TextStyleParam from the text style held by the given menu item each time CommandArgs is
 * read, so the command receives the style last chosen in that menu.
 */
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.Editor
{
	public class CommandSetTextStyleContext : DefaultCommandContext
	{
        private MenuItemTxtStyle m_textstyleMenuItem;
			
		public CommandSetTextStyleContext (
			object						control,
			AbstractEvents				eventType,
			MenuItemTxtStyle textStyleMenuItem,
			EditorController controller) 
			: base (control, eventType, controller)
		{
            m_textstyleMenuItem = textStyleMenuItem;
		}

		public override object CommandArgs
		{
			get 
			{
                TextStyleParam param = new TextStyleParam();
                // Unlike the other text-style contexts, the font is not cloned here, so the param
                // shares the menu item's Font object.
                param.font = m_textstyleMenuItem.CurrentTextStyle.Font;
                param.color = m_textstyleMenuItem.CurrentTextStyle.Color;
				return param;
			}
		}
	}
}
