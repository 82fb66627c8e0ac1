using Calbelia.UI.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Subclass of ExtendedToolBarButton implementing ColorMenu (Used in the toolbar)
	/// </summary>
	public class DropDownMenuPenColor
		: System.Windows.Forms.ContextMenu
	{	
		// Members
		private PenColorMenuHelper m_colorMenuHelper;
		private ToolBarEx			m_toolBar;
		private ToolBarButton		m_button;
		
		protected Color m_currentPenColor;

		/// <summary>
		/// Default constructor for MenuItem.
		/// </summary>
		public DropDownMenuPenColor(ToolBarEx toolBar, ToolBarButton button)
		{
			m_toolBar = toolBar;
			m_button = button;

			EventHandler handler = new EventHandler(OnClick);
			// The helper fills the drop-down and calls this handler for each entry.
			m_colorMenuHelper = new PenColorMenuHelper(this, handler);						

			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Generic method called on Click event on color menu. 
		/// This method manages color dialog box, and predefined colors update.
		/// </summary>
		/// <param name="obj">Object that sent the event (here menu item).</param>
		/// <param name="ea">Event arguments.</param>
		private void OnClick(object obj, System.EventArgs ea)
		{
			if(obj is MenuItemColor)
			{
				MenuItemColor m = (MenuItemColor)obj;
				
				m_currentPenColor = m.Color;			
			}
			else
			{
				//Custom color is chosen
				Color newPenColor;
				// A cancelled custom choice keeps the previous colour, but the toolbar click is
				// still raised.
				if (m_colorMenuHelper.GetCustomColor (out newPenColor))
				{
					m_currentPenColor = newPenColor;
				}
			}
			// The check marks and the button swatch are refreshed before the toolbar click runs
			// the command.
			Update();	
			// Simulates a click on the owning button so the toolbar context sends the colour
			// through the usual command path.
			m_toolBar.OnButtonClick(obj,new ToolBarButtonClickEventArgs(m_button));
		}
	
		public void Update()
		{
			foreach(MenuItem item in MenuItems)
			{
				if(item is MenuItemColor)
				{
					// Exact colour equality decides the check mark; a custom colour checks no
					// predefined item.
					if(((MenuItemColor)item).Color == m_currentPenColor)
					{
						item.Checked = true;
					}
					else
					{
						item.Checked = false;
					}
				}
			}

			UpdateColorButton(m_currentPenColor);
		}

		public void UpdateColorButton(Color clr)
		{							
			// The swatch is drawn straight into the button image in the image list.
			Image img = m_toolBar.ImageList.Images[m_button.ImageIndex];		
			Graphics gr = Graphics.FromImage(img);
			Brush brush = new SolidBrush(clr);
			// A 9 by 3 strip at x 3, y 10 of the button image shows the current colour.
			Rectangle r = new Rectangle(3,10,9,3);
			gr.FillRectangle(brush,r);
			gr.DrawRectangle(Pens.LightGray,r);
			// The Graphics is disposed before the image is stored back; the brush is not disposed
			// here.
			gr.Dispose();
			// Storing the image back and refreshing the toolbar make the changed swatch appear.
			m_toolBar.ImageList.Images[m_button.ImageIndex] = img;			
			m_toolBar.Refresh();	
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
				// Setting the colour from code also updates the checks and the swatch.
				Update();
			}
		}				
	}
}
