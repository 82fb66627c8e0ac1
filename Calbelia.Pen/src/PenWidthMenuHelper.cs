using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Editor;

namespace Calbelia.Pen
{
	/// <summary>
	/// Helper methods for common tasks that deals with pen widths
	/// </summary>
	public class PenWidthMenuHelper
	{
		/// <summary>
		/// Constructs and populates the width dialog, you can use a 
		/// contextmenu or a menu to embedd the colors menu.
		/// </summary>
		/// <param name="menu">MenuItem to hold width menu items.</param>
		/// <param name="ehOnClick">eventhandler to handle click events in menu.</param>
		public 		PenWidthMenuHelper	(Menu menu, EventHandler ehOnClick)
		{
			// Add the widths to the widths list box
			m_menu = menu;

            Initialize(ehOnClick);
		}

		/// <summary>
		/// Initializes the line widhts
		/// </summary>
		/// <returns>void</returns>
		protected 	void	Initialize		(EventHandler ehOnClick)
		{
			// Create the event handlers
			MeasureItemEventHandler ehOnMeasure = new MeasureItemEventHandler(OnMeasureItem);
			DrawItemEventHandler ehOnDraw = new DrawItemEventHandler(OnDrawItem);
			EventHandler ehOnSelect = new EventHandler(OnSelect);

			// Add the line widths
			int[] widths = Constants.LineWidths;

			// Create the menu items for the predefined line widths
			foreach(int width in widths)
			{
				// One owner-drawn item per entry in Constants.LineWidths, in the order of that
				// array.
				MenuItemWidth item = new MenuItemWidth();
                item.OwnerDraw = true;
				
				item.Width = width;
				item.Select += ehOnSelect;
				item.Click += ehOnClick;
				item.MeasureItem += ehOnMeasure;
				item.DrawItem += ehOnDraw;

				m_menu.MenuItems.Add(item);
			}
		} // Initialize

        
		/// <summary>
		/// Event handler for onselect events on the menu items.
		/// </summary>
		/// <param name="obj">The selected item</param>
		/// <param name="ea">EventArgs, see .NET docs for specification</param>
		private void OnSelect(object obj, EventArgs ea) 
		{
			// The cast throws if any item that is not a MenuItemWidth is ever wired to this
			// handler; only width items are added here.
			MenuItemWidth mnuWidth = (MenuItemWidth)obj;

			foreach(MenuItem item in m_menu.MenuItems)
			{
				if(item.Checked)
				{
					item.Checked = false;
				}
			}

			mnuWidth.Checked = true;
		}

		/// <summary>
		/// Event handler for the onmeasure event on menu items
		/// </summary>
		/// <param name="obj">The sender of the event</param>
		/// <param name="miea">MeasureItemEventargs see .NET docs</param>
		/// <returns>void</returns>
		private void OnMeasureItem(object obj, MeasureItemEventArgs miea)
		{
			// 15 by 40 gives room for a horizontal sample line and its frame.
			miea.ItemHeight = 15;
			miea.ItemWidth = 40;
		}

		/// <summary>
		/// Event handler for onDraw events on menu items
		/// </summary>
		/// <param name="obj">The sender of the event</param>
		/// <param name="diea">DrawItemEventArgs see .NET docs</param>
		/// <returns>void</returns>
		private void OnDrawItem(object obj, DrawItemEventArgs diea)
		{
			MenuItemWidth mniWidth = (MenuItemWidth)obj;
			// The sample line is drawn with the item's own width, so a wider entry shows a thicker
			// line.
			System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black, mniWidth.Width);

			Rectangle rec = diea.Bounds;

			// The line runs across the item, 4 pixels in from the left and 3 in from the right,
			// one pixel below the vertical middle; for a 15 pixel high item at Y=30 it lies at y =
			// 30 + 1 + 7 = 38.
			diea.Graphics.DrawLine(pen, 4, rec.Y + 1 + rec.Height / 2 , rec.Width-3, rec.Y + 1 + rec.Height / 2);

			// The frame is inset one pixel after the line is drawn, so it is drawn over the line's
			// ends.
			rec.X += 1;
			rec.Y += 1;
			rec.Width -= 2;
			rec.Height -= 2;
			
			if(mniWidth.Checked)
				diea.Graphics.DrawRectangle(Pens.DarkBlue, rec);
			else
				diea.Graphics.DrawRectangle(Pens.LightGray, rec);

		}

		// OnDrawItem


		/// <summary>
		/// Member variables
		/// </summary>
		/// m_menu: menu to hold width menu items.
		protected Menu m_menu;


	}

	#region MenuItemWidth
	/// <summary>
	/// Simple menu item holding a width
	/// </summary>
	public class MenuItemWidth : MenuItem
	{
		/// <summary>
		/// Constructs an empty menuitem for width
		/// </summary>
		public MenuItemWidth() 
		{
		}

		/// <summary>
		/// Gets or Sets the width field
		/// </summary>
		public	float	Width
		{
			get					
			{
				return m_width;
			}
			set					
			{
				m_width = value;
			}
		}

		/// <summary>
		/// Member variables
		/// </summary>
		/// m_width: the width of the item
		private float m_width;

	}//MenuItemWidth

	#endregion MenuItemWidth
}
