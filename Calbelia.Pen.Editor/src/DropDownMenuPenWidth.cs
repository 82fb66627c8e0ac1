using Calbelia.UI.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// this class implements pen widths dropdown menu.
	/// </summary>
	public class DropDownMenuPenWidth
		: System.Windows.Forms.ContextMenu
	{
		// Members
		private PenWidthMenuHelper	m_widthMenuHelper;		
		private ToolBarEx			m_toolBar;		
		private ToolBarButton		m_button;
		
		/// <summary>
		/// 0.3 is the starting width until an item is picked or the property is set.
		/// </summary>
		protected float				m_currentPenWidth = 0.3f;

		/// <summary>
		/// Default constructor for MenuItem
		/// Create selected Dropdownmenu for width of toolbarButtons.
		/// </summary>
		public DropDownMenuPenWidth(ToolBarEx toolBar, ToolBarButton button)
		{
			m_toolBar = toolBar;
			m_button = button;

			EventHandler handler = new EventHandler (OnClick);
			m_widthMenuHelper = new PenWidthMenuHelper(this, handler);
		
			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
		}
				
		private void OnClick(object obj, System.EventArgs ea)
		{
			// Every entry is assumed to be a MenuItemWidth; any other sender throws.
			MenuItemWidth m = (MenuItemWidth)obj;			
			m_currentPenWidth = m.Width;
			// Simulates a click on the owning button so the toolbar context sends the new width;
			// the checks are refreshed only when the property is set.
			m_toolBar.OnButtonClick(obj, new ToolBarButtonClickEventArgs(m_button));
		}

		/// <summary>
		/// Update the checked state of the width menu items.
		/// </summary>
		public void Update()
		{
			foreach(MenuItemWidth m in MenuItems)
			{
				// The comparison is an exact float equality, so a width that matches no item
				// leaves nothing checked.
				if (m.Width == m_currentPenWidth)
				{
					m.Checked = true;
				}
				else
				{
					m.Checked = false;
				}
			}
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
				// Setting the width from code keeps the check marks in step.
				Update();
			}
		}		
	}
}
