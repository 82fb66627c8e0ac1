using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calbelia.Pen;

namespace Calbelia.Pen
{
	/// <summary>
	/// This is a simple Button class.
	/// It supplies custom images for all common operations like mouseover, mouse down, etc.
	/// </summary>
	public class FCButton: System.Windows.Forms.Button
	{
		#region Variables

		/// <summary>
		/// Replaced on every style change; the earlier list is dropped and is not disposed here.
		/// </summary>
		private System.Windows.Forms.ImageList m_imageList;

		#endregion

		#region Enums

		/// <summary>
		/// Button Style.
		/// </summary>
		public enum ButtonStyleEnum
		{
			/// <summary>
			/// It has a Arrow Down Style.
			/// </summary>
			ArrowDown,
			/// <summary>
			/// It has a Arrow Up Style.
			/// </summary>
			ArrowUp,
			/// <summary>
			/// It has a close Style.
			/// </summary>
			Close,
			/// <summary>
			/// Previous item: the "precedent" images of the arrow-up style.
			/// </summary>
			Previous,
			/// <summary>
			/// Next item: the "apres" images of the arrow-down style.
			/// </summary>
			Next,
			/// <summary>
			/// Rolls the frame's content: the arrow-down images.
			/// </summary>
			wheeling
		}

		#endregion

		#region Properties

		/// <summary>
		/// Defined the style of the button.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum ButtonStyle
		{
			get { return m_buttonStyle; }
			set
			{
				m_buttonStyle = value;
				// Setting the style rebuilds the image list at once, so the images always match
				// the current style.
				LoadImages();
			}
		}
		private ButtonStyleEnum m_buttonStyle = ButtonStyleEnum.ArrowDown;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public FCButton()
		{
			// Index 0 is the normal image. The order in each list is normal, hover, pressed,
			// disabled, and the mouse and enable handlers depend on those indexes 0 to 3.
			this.ImageIndex = 0;
			ButtonStyle = FCButton.ButtonStyleEnum.ArrowDown;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Loads the images into the ImageList which is a property of this class, based on the
		/// selected ButtonStyle.
		/// </summary>
		protected void LoadImages()
		{
			switch(m_buttonStyle)
			{
				case ButtonStyleEnum.ArrowDown:
				case ButtonStyleEnum.Next:
				case ButtonStyleEnum.wheeling:
					m_imageList = new System.Windows.Forms.ImageList();
					// Images added to the list are scaled to 27 by 26 pixels, whatever the size of
					// the source files.
					m_imageList.ImageSize = new System.Drawing.Size( 27,26 );
					m_imageList.Images.Add ( Resources.ImageBtnDownNormal);
					m_imageList.Images.Add ( Resources.ImageBtnDownOn);
					m_imageList.Images.Add ( Resources.ImageBtnDownClick);
					m_imageList.Images.Add(Resources.ImageBtnDownDisabled);
					this.ImageList = m_imageList;
					break;
				case ButtonStyleEnum.ArrowUp:
				case ButtonStyleEnum.Previous:
					m_imageList = new System.Windows.Forms.ImageList();
					m_imageList.ImageSize = new System.Drawing.Size( 27,26 );
					m_imageList.Images.Add ( Resources.ImageBtnUpNormal);
					m_imageList.Images.Add ( Resources.ImageBtnUpOn);
					m_imageList.Images.Add ( Resources.ImageBtnUpClick);
					m_imageList.Images.Add(Resources.ImageBtnUpDisabled);
					this.ImageList = m_imageList;
					break;
				case ButtonStyleEnum.Close:
					m_imageList = new System.Windows.Forms.ImageList();
					m_imageList.ImageSize = new System.Drawing.Size( 27,26 );
					m_imageList.Images.Add ( Resources.ImageBtnCloseNormal);
					m_imageList.Images.Add ( Resources.ImageBtnCloseOn);
					m_imageList.Images.Add ( Resources.ImageBtnCloseClick);
					m_imageList.Images.Add(Resources.ImageBtnCloseDisabled);
					this.ImageList = m_imageList;
					break;
				// Unreachable for the defined values; an out-of-range cast falls back to the
				// arrow-down images.
				default:
					m_imageList = new System.Windows.Forms.ImageList();
					m_imageList.ImageSize = new System.Drawing.Size( 27,26 );
					m_imageList.Images.Add ( Resources.ImageBtnDownNormal);
					m_imageList.Images.Add ( Resources.ImageBtnDownOn);
					m_imageList.Images.Add ( Resources.ImageBtnDownClick);
					m_imageList.Images.Add(Resources.ImageBtnDownDisabled);
					this.ImageList = m_imageList;
					break;
			}
			
		}

		/// <summary>
		/// Gets called when the a button gets the paint event.
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// "stretch" the image to fit the link(button)
			System.Drawing.Graphics g = e.Graphics;
			GraphicsUnit unit = GraphicsUnit.Pixel;
			// Draws only the image, stretched over the whole client area, and does not call
			// base.OnPaint, so the standard button face and text are not drawn.
			if(this.Image != null)
				g.DrawImage(this.Image, (RectangleF)this.ClientRectangle, this.Image.GetBounds(ref unit), GraphicsUnit.Pixel);
		}
		/// <summary>
		/// Gets called when the Mouse Down Event is fired.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Refresh repaints at once so the pressed image shows before the base handlers raise
			// their events.
			this.ImageIndex = 2;
			this.Refresh();
			base.OnMouseDown (e);
		}
		/// <summary>
		/// Gets called when the Button is released.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Goes to the hover image rather than normal, since on release the cursor is taken to
			// be still over the button.
			this.ImageIndex = 1;
			this.Refresh();
			base.OnMouseUp (e);
		}
		/// <summary>
		/// Gets called when the mouse cursor enters the button.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.ImageIndex = 1;
			this.Refresh();
			base.OnMouseEnter (e);
		}
		/// <summary>
		/// Gets called when the mouse cursor leaves the button area.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			this.ImageIndex = 0;
			this.Refresh();
			base.OnMouseLeave (e);
		}
		/// <summary>
		/// Gets called when the button is enabled and/or disabled.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			// The disabled image is index 3; turning the button on again returns to normal even if
			// the cursor is over it.
			if(!this.Enabled)
			{
				this.ImageIndex = 3;
			}
			else
			{
				this.ImageIndex = 0;
			}
			this.Refresh();
			base.OnEnabledChanged (e);
		}
		#endregion

	}
}
