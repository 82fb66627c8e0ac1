/*
 * Builds the Editor's tool bar. NewButton creates each button with its name as the Tag, and
 * InitializeComponent adds the buttons in display order to a ToolBarEx inside the inherited
 * scrolling container, then hangs drop-down menus on the colour, width and text style buttons. The
 * pen width, colour and text style properties read and write those menus, so the current drawing
 * settings are held in the menus, while Angle is held here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// The tool bar above the pages of the Editor: page navigation, the selection and drawing
	/// tools, the pen colour, width and text style (drop-down menus), the rotation of the
	/// selection and the view (two pages, zoom, fit, film strip). The Editor view links each
	/// button to its command; the command manager gives each its tool tip.
	/// </summary>
	public class EditionToolBar : ScrollingToolBar, IEditionToolBar
	{
		private System.Windows.Forms.ImageList m_imageList;
		private Calbelia.UI.Extensions.ToolBarEx m_toolBar;

		public System.Windows.Forms.ToolBarButton ToolBarButtonPreviousPage;
		public System.Windows.Forms.ToolBarButton ToolBarButtonNextPage;
		private System.Windows.Forms.ToolBarButton separator1;
		public System.Windows.Forms.ToolBarButton ToolBarButtonLasso;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRectangle;
		public System.Windows.Forms.ToolBarButton ToolBarButtonPoint;
		public System.Windows.Forms.ToolBarButton ToolBarButtonTimeLine;
		private System.Windows.Forms.ToolBarButton separator2;
		public System.Windows.Forms.ToolBarButton ToolBarButtonstroke;
		public System.Windows.Forms.ToolBarButton ToolBarButtonLine;
		public System.Windows.Forms.ToolBarButton ToolBarButtonText;
		private System.Windows.Forms.ToolBarButton separator3;
		public System.Windows.Forms.ToolBarButton ToolBarButtonColor;
		public System.Windows.Forms.ToolBarButton ToolBarButtonWidth;
		public System.Windows.Forms.ToolBarButton ToolBarButtonTextStyle;
		private System.Windows.Forms.ToolBarButton separator4;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRotateLeft;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRotateRight;
		private System.Windows.Forms.ToolBarButton separator5;
		public System.Windows.Forms.ToolBarButton ToolBarButton2Pages;
		public System.Windows.Forms.ToolBarButton ToolBarButtonZoomIn;
		public System.Windows.Forms.ToolBarButton ToolBarButtonZoomOut;
		public System.Windows.Forms.ToolBarButton ToolBarButtonFitToWindow;
		public System.Windows.Forms.ToolBarButton toolBarButtonFitToWidth;
		private System.Windows.Forms.ToolBarButton separator6;
		public System.Windows.Forms.ToolBarButton toolBarButtonFilmStrip;

		private DropDownMenuPenColor	m_dropDownMenuPenColor;
		private DropDownMenuPenWidth	m_dropDownMenuPenWidth;
		private DropDownMenuTextStyle	m_dropDownMenuTextStyle;

		/// <summary>
		/// Degrees the rotate buttons turn the selection by (left: counter-clockwise).
		/// </summary>
		private decimal m_angle = 90;

		private System.ComponentModel.IContainer components;

		public EditionToolBar()
		{
			InitializeComponent();

			this.ToolBarStyle = ScrollingToolBarStyle.FlatButtonsStyle;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null) )
			{
				// The container owns the image list, so disposing it also disposes the button
				// images.
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Separators keep their default image index and show no image. Any other imageIndex must
		/// be one of the twenty images, numbered 0 to 19, that InitializeComponent adds, so a new
		/// button needs another image added there.
		/// </summary>
		private System.Windows.Forms.ToolBarButton NewButton(string name, int imageIndex, ToolBarButtonStyle style)
		{
			System.Windows.Forms.ToolBarButton button = new System.Windows.Forms.ToolBarButton();
			button.Tag = name;
			button.Style = style;
			if (style != ToolBarButtonStyle.Separator)
			{
				button.ImageIndex = imageIndex;
			}
			return button;
		}

		/// <summary>
		/// The order in AddRange is the display order on the bar. The separators split the buttons
		/// into groups: navigation, selection tools, drawing tools, pen settings, rotation and
		/// view.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_toolBar = new Calbelia.UI.Extensions.ToolBarEx();

			this.ToolBarButtonPreviousPage	= NewButton("PreviousPage", 0, ToolBarButtonStyle.PushButton);
			this.ToolBarButtonNextPage		= NewButton("NextPage", 1, ToolBarButtonStyle.PushButton);
			this.separator1					= NewButton("separator1", -1, ToolBarButtonStyle.Separator);
			this.ToolBarButtonLasso			= NewButton("Lasso", 2, ToolBarButtonStyle.ToggleButton);
			this.ToolBarButtonRectangle		= NewButton("Rectangle", 3, ToolBarButtonStyle.ToggleButton);
			this.ToolBarButtonPoint			= NewButton("Point", 4, ToolBarButtonStyle.ToggleButton);
			this.ToolBarButtonTimeLine		= NewButton("TimeLine", 5, ToolBarButtonStyle.ToggleButton);
			this.separator2					= NewButton("separator2", -1, ToolBarButtonStyle.Separator);
			this.ToolBarButtonstroke		= NewButton("Stroke", 6, ToolBarButtonStyle.ToggleButton);
			this.ToolBarButtonLine			= NewButton("Line", 7, ToolBarButtonStyle.ToggleButton);
			this.ToolBarButtonText			= NewButton("Text", 8, ToolBarButtonStyle.ToggleButton);
			this.separator3					= NewButton("separator3", -1, ToolBarButtonStyle.Separator);
			this.ToolBarButtonColor			= NewButton("Color", 9, ToolBarButtonStyle.DropDownButton);
			this.ToolBarButtonWidth			= NewButton("Width", 10, ToolBarButtonStyle.DropDownButton);
			this.ToolBarButtonTextStyle		= NewButton("TextStyle", 11, ToolBarButtonStyle.DropDownButton);
			this.separator4					= NewButton("separator4", -1, ToolBarButtonStyle.Separator);
			this.ToolBarButtonRotateLeft	= NewButton("RotateLeft", 12, ToolBarButtonStyle.PushButton);
			this.ToolBarButtonRotateRight	= NewButton("RotateRight", 13, ToolBarButtonStyle.PushButton);
			this.separator5					= NewButton("separator5", -1, ToolBarButtonStyle.Separator);
			this.ToolBarButton2Pages		= NewButton("TwoPages", 14, ToolBarButtonStyle.ToggleButton);
			this.ToolBarButtonZoomIn		= NewButton("ZoomIn", 15, ToolBarButtonStyle.PushButton);
			this.ToolBarButtonZoomOut		= NewButton("ZoomOut", 16, ToolBarButtonStyle.PushButton);
			this.ToolBarButtonFitToWindow	= NewButton("FitToWindow", 17, ToolBarButtonStyle.ToggleButton);
			this.toolBarButtonFitToWidth	= NewButton("FitToWidth", 18, ToolBarButtonStyle.ToggleButton);
			this.separator6					= NewButton("separator6", -1, ToolBarButtonStyle.Separator);
			this.toolBarButtonFilmStrip		= NewButton("FilmStrip", 19, ToolBarButtonStyle.ToggleButton);

			this.m_toolBarContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_imageList: one blank image a button (the colour button's image also gets the
			// swatch of the current pen colour)
			// 
			this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.TransparentColor = System.Drawing.Color.Fuchsia;
			for (int i = 0; i < 20; i++)
			{
				Bitmap image = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(image))
				{
					g.Clear(Color.Fuchsia);
				}
				this.m_imageList.Images.Add(image);
			}
			// 
			// m_toolBar
			// 
			this.m_toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.m_toolBar.AutoSize = false;
			this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.ToolBarButtonPreviousPage,
				this.ToolBarButtonNextPage,
				this.separator1,
				this.ToolBarButtonLasso,
				this.ToolBarButtonRectangle,
				this.ToolBarButtonPoint,
				this.ToolBarButtonTimeLine,
				this.separator2,
				this.ToolBarButtonstroke,
				this.ToolBarButtonLine,
				this.ToolBarButtonText,
				this.separator3,
				this.ToolBarButtonColor,
				this.ToolBarButtonWidth,
				this.ToolBarButtonTextStyle,
				this.separator4,
				this.ToolBarButtonRotateLeft,
				this.ToolBarButtonRotateRight,
				this.separator5,
				this.ToolBarButton2Pages,
				this.ToolBarButtonZoomIn,
				this.ToolBarButtonZoomOut,
				this.ToolBarButtonFitToWindow,
				this.toolBarButtonFitToWidth,
				this.separator6,
				this.toolBarButtonFilmStrip});
			this.m_toolBar.ButtonSize = new System.Drawing.Size(24, 22);
			this.m_toolBar.Divider = false;
			this.m_toolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_toolBar.DropDownArrows = true;
			this.m_toolBar.ImageList = this.m_imageList;
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.ShowToolTips = true;
			this.m_toolBar.Wrappable = false;
			this.m_toolBar.UseCustomDisabledImages = true;
			// 
			// m_toolBarContainer
			// 
			this.m_toolBarContainer.Controls.Add(this.m_toolBar);
			// 
			// EditionToolBar
			// 
			this.Name = "EditionToolBar";
			this.Size = new System.Drawing.Size(600, 28);
			this.m_toolBarContainer.ResumeLayout(false);
			this.ResumeLayout(false);

			// The drop-down menus of the colour, width and text style buttons; a choice in them
			// clicks their button, which runs the command linked to it.
			m_dropDownMenuPenColor = new DropDownMenuPenColor(m_toolBar, ToolBarButtonColor);
			ToolBarButtonColor.DropDownMenu = m_dropDownMenuPenColor;
			m_dropDownMenuPenWidth = new DropDownMenuPenWidth(m_toolBar, ToolBarButtonWidth);
			ToolBarButtonWidth.DropDownMenu = m_dropDownMenuPenWidth;
			m_dropDownMenuTextStyle = new DropDownMenuTextStyle(m_toolBar, ToolBarButtonTextStyle);
			ToolBarButtonTextStyle.DropDownMenu = m_dropDownMenuTextStyle;
		}

		#region IEditionToolBar

		/// <summary>
		/// Explicit, so the interface's Visible maps onto the control's own Visible through base.
		/// </summary>
		bool IEditionToolBar.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		public float PenWidth
		{
			// Pen width, colour and style go through the drop-down menus. InitializeComponent
			// creates those menus, so these properties work as soon as construction ends.
			get { return m_dropDownMenuPenWidth.CurrentPenWidth; }
			set { m_dropDownMenuPenWidth.CurrentPenWidth = value; }
		}

		public Color PenColor
		{
			get { return m_dropDownMenuPenColor.CurrentPenColor; }
			set { m_dropDownMenuPenColor.CurrentPenColor = value; }
		}

		public TextStyle TextStyle
		{
			get { return m_dropDownMenuTextStyle.CurrentStyle; }
			set { m_dropDownMenuTextStyle.CurrentStyle = value; }
		}

		/// <summary>
		/// Defaults to 90, and nothing in the tool bar changes it except this setter.
		/// </summary>
		public decimal Angle
		{
			get { return m_angle; }
			set { m_angle = value; }
		}

		#endregion
	}
}
