using Calbelia.UI.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Subclass of MenuItem implementing TextStyle menu in edit menu for Ink Note (Possible underline, strikeout, color, font styles)
	/// </summary>
	public class MenuItemTxtStyle
		: System.Windows.Forms.MenuItem
	{
		private TextStyleMenuHelper m_textstyleMenuHelper;
		protected TextStyle m_currentTextStyle = new TextStyle();
		
		/// <summary>
		/// Default constructor for MenuItem.
		/// </summary>
		public MenuItemTxtStyle()
		{
			EventHandler handler = new EventHandler(OnClick);
			m_textstyleMenuHelper = new TextStyleMenuHelper(this, handler);			

			InitializeComponent();
            // A second TextStyle replaces the one made by the field initializer; both use the
            // default constructor.
            m_currentTextStyle = new TextStyle();
		}
		
		#region MenuItem methods
		private void InitializeComponent()
		{
			base.Text = "Text";
			base.Popup += new System.EventHandler(MenuItemTextStyle_Popup);
		}
				
		/// <summary>
		/// Generic method called on Click event on Fontdialog menu. 
		/// This method manages Font dialog box, and predefined colors update.
		/// </summary>
		/// <param name="obj">Object that sent the event (here menu item).</param>
		/// <param name="ea">Event arguments.</param>
		private void OnClick(object obj, System.EventArgs ea)
		{
			// A predefined style item is copied into a new TextStyle; any other item opens the
			// style dialog.
			if(obj is MenuItemTextStyle)
			{
				MenuItemTextStyle m = (MenuItemTextStyle)obj;	
                m_currentTextStyle = new TextStyle(m.TextStyle.Color, m.TextStyle.Font);
            }
			else
			{
                // The dialog works on a copy, so a cancel leaves the current style untouched.
                TextStyle textStyle = new TextStyle(m_currentTextStyle.Color, m_currentTextStyle.Font);
                if(! m_textstyleMenuHelper.GetMoreStyle(ref textStyle))
				{
					//Dialog Cancel Or Exit
					return;
				}
                else
                {
                    //Updating style
                    m_currentTextStyle = new TextStyle(textStyle.Color, textStyle.Font);
                }

			}

			// Raised only after a style was chosen; a cancelled dialog returns before this.
			OnClick(ea);
		}
		#endregion
		/// <summary>
		/// Reset method to uncheck every items.
		/// </summary>
		public void Reset()
		{
			foreach(MenuItem menu in MenuItems)            
				menu.Checked = false;
		}

		//
		// Properties		
        //        
		/// <summary>
		/// Set and Get the current text style.
		/// </summary>
        public TextStyle CurrentTextStyle
		{
			get
			{
                return this.m_currentTextStyle;
			}
			set
			{
                this.m_currentTextStyle = value;
			}
		}

		#region Event Handler
		private void MenuItemTextStyle_Popup(object sender, System.EventArgs e)
		{
			// The check marks are cleared whenever the menu opens.
			Reset();
		}
		#endregion
	}
}
