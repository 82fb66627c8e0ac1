using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen
{
	/// <summary>
	/// Helper methods for common tasks that deals with the textstyles on a 
	/// text annotation like for example when setting the different textstyles
	/// on the text annotation.
	/// </summary>
	public class TextStyleMenuHelper
	{
		/// <summary>
		/// Constructor for the txtstylemenuhelper, pass it the menu that
		/// will hold the textstyle menu items.
		/// </summary>
		/// <param name="menu">Menu holding the textstylemenu</param>
		/// <param name="ehOnClick">eventhandler to handle click events in menu.</param>
		public TextStyleMenuHelper(Menu menu, EventHandler ehOnClick)
		{			
			// Menu and click handler must be stored before Initialize, which uses both.
			m_menu = menu;
            m_ehOnClick = ehOnClick;
            
			// Menu layout after this call: [0] comment style, [1] divider, [2] "more styles".
			// AddTextStyleItem relies on this order.
			Initialize();
		}// TextStyleMenuHelper
		
		// Initialize
		/// <summary>
		/// Initializes the textstyle menu items.
		/// </summary>
		/// <returns>void</returns>
		protected	void Initialize()
		{

			// Get the default comment style
			Color commentColor = Configuration.PageEditor.CommentColor;
			// The first style item is the configured comment style and is never removed by
			// AddTextStyleItem.
			Font commentFont = Configuration.PageEditor.CommentFont;

			// Create the event handlers
            EventHandler ehOnSelect = new EventHandler(OnSelect);

			// Create the text style item
			MenuItemTextStyle commentStyleItem = CreateTextStyleItem(commentFont, commentColor);
			
			// Insert the text style item into the text style drop-down field
			m_menu.MenuItems.Add(commentStyleItem);
            
			// Insert a divider
			m_menu.MenuItems.Add("-");

			// Create simple menu item that will open font and color dialog
			MenuItem moreStylesItem = new MenuItem(Resources.Manager.GetString("MoreTextStyles"), m_ehOnClick);
			// The "more styles" item is not a MenuItemTextStyle, so selecting it clears every
			// check and sets none.
			moreStylesItem.Select += ehOnSelect;

			// Add more text styles to the text style list
			m_menu.MenuItems.Add(moreStylesItem);
		} // Initialize


		// OnSelect
		/// <summary>
		/// Event handler for onselect events on the menu items.
		/// </summary>
		/// <param name="obj">The selected item</param>
		/// <param name="ea">EventArgs, see .NET docs for specification</param>
		private void OnSelect(object obj, EventArgs ea) 
		{
            // Clear the check on all items
			foreach(MenuItem item in m_menu.MenuItems)
			{
				if(item.Checked)
					item.Checked = false;
			}

            // Check the menu item the user just selected
			if(obj is MenuItemTextStyle)
				((MenuItemTextStyle)obj).Checked = true;
		}// OnSelect

		/// <summary>
		/// Event handler for the onmeasure event on menu items in the menu
		/// </summary>
		/// <param name="obj">The sender of the event</param>
		/// <param name="miea">MeasureItemEventargs see .NET docs</param>
		/// <returns>void</returns>
		private void OnMeasureItem(object obj, MeasureItemEventArgs miea)
		{
			if(obj is MenuItemTextStyle)
			{
				// The item is sized to the font name drawn in its own font.
				Font font = ((MenuItemTextStyle)obj).TextStyle.Font;

                // Get the size of the menu item based on the text and font size.
				SizeF itemSize = miea.Graphics.MeasureString(font.Name, font);

				// Capped at 45 pixels high and 370 wide so very large fonts do not make a huge
				// menu; OnDrawItem shrinks the font to fit inside these limits.
				miea.ItemHeight = (int)Math.Min(45, Math.Ceiling(itemSize.Height));
				miea.ItemWidth = (int)Math.Min(370, Math.Ceiling(itemSize.Width));
				// The check mark width is taken off, since the menu adds that space to an
				// owner-drawn item itself.
				miea.ItemWidth -= SystemInformation.MenuCheckSize.Width;
			}
			else
			{
				// Size for any other item that has this handler attached.
				miea.ItemHeight = 15;
				miea.ItemWidth = 100;
			}
		}

		/// <summary>
		/// Event handler for ondraw events on the menu items in the menu
		/// </summary>
		/// <param name="obj">The sender of the event</param>
		/// <param name="diea">DrawItemEventArgs see .NET docs</param>
		/// <returns>void</returns>
		private void OnDrawItem(object obj, DrawItemEventArgs diea)
		{
			MenuItemTextStyle mis = (MenuItemTextStyle)obj;

			Brush brush = new SolidBrush(mis.TextStyle.Color);
			Font shrinkFont = mis.TextStyle.Font;
			Rectangle rec = diea.Bounds;

			// The name is first measured in the style's own font to see if it fits in the item
			// bounds.
			SizeF stringSize  = diea.Graphics.MeasureString(shrinkFont.Name, shrinkFont);
			String stringName = shrinkFont.Name;

			// if the font is too large for the menu item, shrink it.
			while(((stringSize.Height > rec.Height) || (stringSize.Width > rec.Width)))
			{
                // Shrink the font one pointsize
				shrinkFont = new Font(mis.TextStyle.Font.Name, shrinkFont.Size-1, mis.TextStyle.Font.Style);
				// After shrinking, the true point size is appended so the user can still see it,
				// for example "Arial(36)" drawn in a smaller font.
				stringName = shrinkFont.Name + "(" + (int)mis.TextStyle.Font.SizeInPoints + ")";
				// The loop measures again with the longer label, so each step must shrink the font
				// until both height and width fit.
				stringSize = diea.Graphics.MeasureString(stringName,shrinkFont);
			}

            // Draw the string
			diea.Graphics.DrawString(stringName, shrinkFont, brush, rec);

			rec.X += 1;
			rec.Y += 1;
			rec.Width -= 2;
			rec.Height -= 2;
			
			if(mis.Checked)
				diea.Graphics.DrawRectangle(Pens.DarkBlue, rec);
			else
				diea.Graphics.DrawRectangle(Pens.LightGray, rec);
		}// OnDrawItem

		/// <summary>
		/// Pops up a font selection dialog which enables the user to select
		/// a new font and a new color.
		/// </summary>
		/// <param name="textstyle">The textstyle to start from, receives the selected style</param>
		/// <returns>bool True if the OK button was clicked, else false</returns>
		public	bool	GetMoreStyle	(ref TextStyle textstyle)
		{
			// A null style is replaced by an empty one, so the dialog opens with default colour
			// and font.
			if(textstyle == null)
			{
				textstyle = new TextStyle();
			}
			
			// Create temporary FontDialog
			FontDialog dlg = new FontDialog();
            
			// The font dialog also shows colours, so one dialog sets both parts of the style.
			dlg.ShowColor = true;
			dlg.Color = textstyle.Color;
			dlg.Font = textstyle.Font;
				
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				// The caller's style is updated only on OK; on cancel it is left as it was.
				textstyle.Font  = dlg.Font;
				textstyle.Color = dlg.Color;

				// A chosen style is also added to the menu as a recent style.
				AddTextStyleItem(dlg.Font, dlg.Color);

				return true;
			}
			else
            {
				return false;
            }
		}
		/// <summary>
		/// Create a new menu item with the style of the font and color
		/// </summary>
		/// <param name="font">font</param>
		/// <param name="color">color</param>
		/// <returns>MenuItemTextStyle</returns>
		private MenuItemTextStyle CreateTextStyleItem(Font font, Color color)
		{
			// Create the event handlers
			MeasureItemEventHandler ehOnMeasure = new MeasureItemEventHandler(OnMeasureItem);
			DrawItemEventHandler ehOnDraw = new DrawItemEventHandler(OnDrawItem);			
			EventHandler ehOnSelect = new EventHandler(OnSelect);

			// Create the actual text style item
			MenuItemTextStyle tsi = new MenuItemTextStyle();
			tsi.OwnerDraw       = true;
            
			// The font and colour are set on the item's own TextStyle, made by the constructor, so
			// each item keeps its own style object.
			tsi.TextStyle.Font  = font;
            tsi.TextStyle.Color = color;
            
			tsi.Select          += ehOnSelect;
			tsi.Click           += m_ehOnClick;
			tsi.MeasureItem     += ehOnMeasure;
			tsi.DrawItem        += ehOnDraw;

			return tsi;
		}
		/// <summary>
		/// Adds or replaces a previously selected textstyle.
		/// </summary>
		/// <param name="font">Font</param>
		/// <param name="color">Color</param>
		public void AddTextStyleItem(Font font, Color color)
		{
			// A null font adds nothing.
			if(font == null)
				return;

			int nIndex, count = m_menu.MenuItems.Count;

			// Check if the textstyle already exists in the textstyle menu
			for(nIndex = 0; nIndex < count - 1; nIndex++)
			{
				if(m_menu.MenuItems[nIndex] is MenuItemTextStyle)
				{
					MenuItemTextStyle mt = m_menu.MenuItems[nIndex] as MenuItemTextStyle;

					// A style equal in both font and colour to one already in the menu is not
					// added twice.
					if(mt.TextStyle.Font.Equals(font) && (mt.TextStyle.Color == color))
						return;
				}
			}

			// Create the textstyle menu item
			MenuItemTextStyle tsi = CreateTextStyleItem(font, color);
            
			// If the textstyle item array is full remove the oldest textstyle at the top of the menu
			if(count >= 9)
			{
				m_menu.MenuItems.RemoveAt(2);
			}
			// If the textstyle item array is empty add a menu divider before the textstyle item
			else if(count == 3)
			{
				MenuItem divItem = new MenuItem("-");
				m_menu.MenuItems.Add(2, divItem);
			}

			// Add the new the textstyle item in the textstyle menu, before the divider before "more styles.."
			m_menu.MenuItems.Add(m_menu.MenuItems.Count-2, tsi);
		}

		/// <summary>
		/// Member variables 
		/// m_menu				: used for setting textstyle before opening comment dialog.
		/// m_ehOnClick			: handles clicks on the textstyle menu items
		/// </summary>
		protected Menu m_menu;
		/// <summary>
		/// Kept so styles added later use the same click handler as the first items.
		/// </summary>
		protected EventHandler m_ehOnClick;

	}// TextStyleMenuHelper
	
	#region MenuItemTextStyle

	/// <summary>
	/// Extended version of a standard .NET MenuItem
	/// </summary>
	public class MenuItemTextStyle : MenuItem
	{
		/// <summary>
		/// Constructs a empty menuitem
		/// </summary>
		public MenuItemTextStyle()
		{
            // Every item starts with its own TextStyle, so TextStyle is not null when set up by
            // CreateTextStyleItem.
            m_style = new TextStyle();
		}

		/// <summary>
		/// Constructs a menuitem of the specified textstyle
		/// </summary>
		/// <param name="style">the textstyle to copy</param>
		public MenuItemTextStyle(TextStyle style)
		{
			// A new TextStyle is made for the item, but the Font object is shared with the given
			// style.
			m_style = new TextStyle(style.Color, style.Font);
		}

		/// <summary>
		/// Gets or sets the current textstyle
		/// </summary>
		public TextStyle TextStyle
		{
			get			
            { 
                return m_style; 
            }
			set			
            { 
                m_style = value; 
            }
		}

		/// <summary>
		/// Member variables
		/// </summary>
		/// m_style		: The current text style
		private TextStyle m_style;
	}

	#endregion


	#region TextStyle
	
	/// <summary>
	/// A simple helping class to make these text styles from
	/// the text annotations handly.
	/// </summary>
	/// <remarks>
	/// This contains a stored color and a stored font.
	/// </remarks>
	public class TextStyle
	{
        /// <summary>
        /// Constructs an empty TextStyle
        /// </summary>
		public TextStyle()
        {
        }

		/// <summary>
		/// Constructs a TextStyle with the specified color and font
		/// </summary>
		/// <param name="clr"></param>
		/// <param name="font"></param>
		public TextStyle(Color clr, Font font)
		{
			m_clr = clr;
			m_font = font;
		}

		/// <summary>
		/// Gets or sets the current color
		/// </summary>
		public Color Color
		{
			get			
			{
				return m_clr; 
			}
			set			
			{
				m_clr = value; 
			}
		}

		/// <summary>
		/// Gets or sets the current font
		/// </summary>
		public Font Font
		{
			get			
            { 
                return m_font; 
            }
			set			
            { 
                m_font = value; 
            }
		}
        
		/// <summary>
		/// Member variables
		/// </summary>
		/// m_clr		: color
		/// m_font		: font
		private Color m_clr;
		private Font  m_font;

	}

	#endregion


}
