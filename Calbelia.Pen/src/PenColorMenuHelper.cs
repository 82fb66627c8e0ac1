using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen
{
	/// <summary>
	/// Helper methods for common tasks that deals with colors on a pen, 
	/// like for example when setting the colors for the pen in the
	/// PaperEditor.
	/// </summary>
	public class PenColorMenuHelper
	{
		/// <summary>
		/// Constructs and populates the colors menu dialog, you can use a 
		/// contextmenu or a menu to embedd the colors menu.
		/// </summary>
		/// <param name="menu">MenuItem to hold menu items.</param>
		/// <param name="ehOnClick">eventhandler to handle click events in menu.</param>
		public 		PenColorMenuHelper	(Menu menu, EventHandler ehOnClick)
		{
			// The menu must be stored before Initialize runs, since Initialize adds every item to
			// m_menu.
			m_menu = menu;

			Initialize(ehOnClick);
		}

		/// <summary>
		/// Initializes the line color by populating a menu
		/// </summary>
		/// <returns>void</returns>
		protected 	void	Initialize		(EventHandler ehOnClick)
		{
			MeasureItemEventHandler ehOnMeasure = new MeasureItemEventHandler(OnMeasureItem);
			DrawItemEventHandler ehOnDraw = new DrawItemEventHandler(OnDrawItem);
			EventHandler ehOnSelect = new EventHandler(OnSelect);

			// Add the predefined colors with a specific line color
			Color[] colors = new Color[]	{	Evmetix .Colors.PenBlue,
												Evmetix  .Colors.Black,
												Evmetix  .Colors.Gray,
												Evmetix  .Colors.White,
												Evmetix  .Colors.DarkBlue,
												Evmetix  .Colors.Blue,
												Evmetix  .Colors.Purple,
												Evmetix  .Colors.Pink,
												Evmetix  .Colors.Brown,
												Evmetix  .Colors.DarkRed,
												Evmetix  .Colors.Red,
												Evmetix  .Colors.Orange,
												Evmetix  .Colors.DarkGreen,
												Evmetix  .Colors.Green,
												Evmetix  .Colors.LightGreen,
												Evmetix  .Colors.Yellow};

			// Create the menu items for the predefined colors
			foreach(Color color in colors)
			{
				// One owner-drawn swatch per predefined colour; the item has no text, so
				// OnDrawItem paints the colour itself.
				MenuItemColor item = new MenuItemColor();
                item.OwnerDraw = true;
				
				item.Color = color;
				// Select moves the check mark to this swatch so OnDrawItem can frame it in dark
				// blue.
				item.Select += ehOnSelect;
				// The caller's click handler is shared by every swatch and the "more colours"
				// item, so it has to tell them apart by the sender's type.
				item.Click += ehOnClick;
				item.MeasureItem += ehOnMeasure;
				item.DrawItem += ehOnDraw;

				m_menu.MenuItems.Add(item);

			}

			// Create simple menu item that will open color dialog
			MenuItem moreColorsItem = new MenuItem(Resources.Manager.GetString("MoreColors"), ehOnClick);
			// This item is not owner-drawn; OnSelect clears the check marks on the swatches and
			// checks nothing when it is selected.
			moreColorsItem.Select += ehOnSelect;

			// Add custom color in the line color list
			m_menu.MenuItems.Add(moreColorsItem);
		} // Initialize
        
		/// <summary>
		/// Event handler for onselect events on the menu items.
		/// </summary>
		/// <param name="obj">The selected item</param>
		/// <param name="ea">EventArgs, see .NET docs for specification</param>
		private void OnSelect(object obj, EventArgs ea) 
		{
			// Only one item keeps a check mark: all are cleared before the new one is set.
			foreach(MenuItem item in m_menu.MenuItems)
			{
				if(item.Checked)
					item.Checked = false;
			}

			if(obj is MenuItemColor)
				((MenuItemColor)obj).Checked = true;
				
		}

		/// <summary>
		/// Event handler for the onmeasure event on menu items
		/// </summary>
		/// <param name="obj">The sender of the event</param>
		/// <param name="miea">MeasureItemEventargs see .NET docs</param>
		/// <returns>void</returns>
		private void OnMeasureItem(object obj, MeasureItemEventArgs miea)
		{
			// A fixed 10 by 10 cell for every colour swatch.
			miea.ItemHeight = 10;
			miea.ItemWidth = 10;
		}

		/// <summary>
		/// Event handler for onDraw events on menu items
		/// </summary>
		/// <param name="obj">The sender of the event</param>
		/// <param name="diea">DrawItemEventArgs see .NET docs</param>
		/// <returns>void</returns>
		private void OnDrawItem(object obj, DrawItemEventArgs diea)
		{
			MenuItemColor m = (MenuItemColor)obj;
			Brush brush = new SolidBrush(m.Color);

			Rectangle rec = diea.Bounds;
			// Inset by one pixel on each side so the frame drawn below stays inside the item's
			// bounds.
			rec.X += 1;
			rec.Y += 1;
			rec.Width -= 2;
			rec.Height -= 2;

			diea.Graphics.FillRectangle(brush,rec);

			if(m.Checked)
				diea.Graphics.DrawRectangle(Pens.DarkBlue, rec);
			else
				diea.Graphics.DrawRectangle(Pens.LightGray, rec);

		}

		/// <summary>
		/// Creates a color dialog to set the line color
		/// </summary>
		/// <param name="color">Line color that was set in the dialog</param>
		/// <returns>bool True if the OK button was clicked, else false</returns>
		public	bool	GetCustomColor	(out Color color)
		{
			color = Color.Empty;
			
			// Create temporary ColorDialog
			ColorDialog dlg = new ColorDialog();

			// The custom colours are taken from the page editor configuration, so the user's own
			// colours are there every time the dialog opens.
			dlg.CustomColors = Configuration.PageEditor.CustomLineColor;

			// On cancel, color stays Color.Empty and the stored custom colours are not changed.
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				color = dlg.Color;
				// The custom colours are saved only after OK, including any the user added during
				// this visit.
				Configuration.PageEditor.CustomLineColor = dlg.CustomColors;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Member variables
		/// </summary>
		/// m_menu: menu to hold menu items.
		protected Menu m_menu;
	}

	#region MenuItemColor
	/// <summary>
	/// This is simple Menu item with extra color field
	/// </summary>
	public class MenuItemColor : MenuItem
	{        
        public MenuItemColor()
		{
		}

		/// <summary>
		/// Gets or sets the the color of the menu item
		/// </summary>
		public 	Color	Color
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
		/// Member variables
		/// </summary>
		/// m_clr	: the color of the menu item
		private Color m_clr;

	}
	#endregion MenuItemColor
}
