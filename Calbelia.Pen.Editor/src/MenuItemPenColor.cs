using Calbelia.UI.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Subclass of MenuItem implementing PenColor menu in edit menu (Underline, Strikeout, ...)
	/// </summary>
	public class MenuItemPenColor
		: System.Windows.Forms.MenuItem
	{
		private PenColorMenuHelper m_colorMenuHelper;
		protected Color m_currentPenColor;

		/// <summary>
		/// Default constructor for MenuItem.
		/// </summary>
		public MenuItemPenColor()
		{
			// The helper fills the menu and calls this handler for each item, including the custom
			// colour entry.
			EventHandler handler = new EventHandler(OnClick);
			m_colorMenuHelper = new PenColorMenuHelper(this, handler);			

			InitializeComponent();
		}
		#region MenuItem methods
		private void InitializeComponent()
		{
			base.Text = "Color";			
			base.Popup += new System.EventHandler(MenuItemPenColor_Popup);
		}
				
		/// <summary>
		/// Generic method called on Click event on color menu. 
		/// This method manages color dialog box, and predefined colors update.
		/// </summary>
		/// <param name="obj">Object that sent the event (here menu item).</param>
		/// <param name="ea">Event arguments.</param>
		private void OnClick(object obj, System.EventArgs ea)
		{
			// Only a MenuItemColor carries a predefined colour; any other item opens the custom
			// colour choice.
			if(obj is MenuItemColor)
			{
				MenuItemColor m = (MenuItemColor)obj;
				
                m_currentPenColor = m.Color;			
			}
			else
			{
				//Custom color is chosen
				Color c;
				// When the custom choice is cancelled the previous colour stays, but the click
				// event is still raised.
				if (m_colorMenuHelper.GetCustomColor (out c))
				{
                    m_currentPenColor = c;	
				}
			}

			// Raises the menu item's own Click so the command bound to this item runs with the
			// stored colour.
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
		/// Set and Get the current Pen color.
		/// </summary>
		public Color CurrentPenColor
		{
			get
			{
				return this.m_currentPenColor;
			}
			set
			{
                this.m_currentPenColor = value;
			}
		}		

		#region Event Handler
		private void MenuItemPenColor_Popup(object sender, System.EventArgs e)
		{
			// The check marks are cleared each time the menu opens; this menu does not keep the
			// current colour checked.
			Reset();
		}
		#endregion
	}
}
