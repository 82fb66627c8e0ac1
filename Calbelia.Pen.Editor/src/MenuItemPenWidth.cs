using Calbelia.UI.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Subclass of MenuITem implementing width menu (for Underlining, StrikeOut, ...).
	/// </summary>
	public class MenuItemPenWidth
		: System.Windows.Forms.MenuItem
	{
		private PenWidthMenuHelper m_widthMenuHelper;
		/// <summary>
		/// 0.3 is the width used until an item is picked.
		/// </summary>
		protected float m_currentPenWidth = 0.3f;

		/// <summary>
		/// Default constructor for MenuItem
		/// </summary>
		public MenuItemPenWidth()
		{
			EventHandler handler = new EventHandler (OnClick);
			m_widthMenuHelper = new PenWidthMenuHelper(this, handler);
			
			InitializeComponent();
		}

		#region TextStyle MenuItem methods
		private void InitializeComponent()
		{
			base.Text = "Width";		
			base.Popup += new System.EventHandler(MenuItemPenWidth_Popup);
		}
		
		private void OnClick(object obj, System.EventArgs ea)
		{
			// Every item is assumed to be a MenuItemWidth; any other sender throws an invalid
			// cast.
			MenuItemWidth m = (MenuItemWidth)obj;			
            m_currentPenWidth = m.Width;

            // Raises this menu item's Click so the bound command reads the new width.
            OnClick(ea);
		}

		#endregion
		/// <summary>
		/// Reset method to uncheck all menu items.
		/// </summary>
		public void Reset()
		{
			// Any child that is not a MenuItemWidth throws an invalid cast while the checks are
			// cleared.
			foreach(MenuItemWidth menu in MenuItems)            
				menu.Checked = false;
		}

		//
		// Properties
		//		
		/// <summary>
		/// Set and get the current pen width.
		/// </summary>
		public float CurrentPenWidth
		{
			get
			{
                return this.m_currentPenWidth;
			}
			set
			{
                this.m_currentPenWidth = value;
			}
		}		

		#region Event Handler
		private void MenuItemPenWidth_Popup(object sender, System.EventArgs e)
		{
			Reset();
		}
		#endregion
	}
}
