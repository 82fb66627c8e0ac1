using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Tool bar whose button clicks can be raised from outside (drop-down menus forward their
	/// item clicks as clicks of their button), and that can draw disabled buttons with its own
	/// faded grey copy of their image instead of the system's etched one.
	/// </summary>
	public class ToolBarEx : System.Windows.Forms.ToolBar
	{
		#region Private members
		private const int WM_PAINT = 0x000F;
		private bool m_useCustomDisabledImages = false;
		#endregion

		public ToolBarEx()
		{
		}

		#region Properties
		/// <summary>
		/// When true, disabled buttons show a faded grey copy of their image.
		/// </summary>
		[DefaultValue(false)]
		public bool UseCustomDisabledImages
		{
			get { return m_useCustomDisabledImages; }
			set
			{
				m_useCustomDisabledImages = value;
				Invalidate();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Raises ButtonClick for the button in e, as a click on that button would.
		/// </summary>
		public void OnButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			base.OnButtonClick(e);
		}

		/// <summary>
		/// The tool bar is drawn by the system (or Mono's theme), so the disabled buttons are
		/// drawn again over it once it has painted.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && m_useCustomDisabledImages && IsHandleCreated)
			{
				using (Graphics graphics = CreateGraphics())
				{
					PaintDisabledButtons(graphics);
				}
			}
		}

		/// <summary>
		/// Clears the inside of each visible disabled button that has an image and draws the
		/// image in grey at half opacity, centred above the button text.
		/// </summary>
		private void PaintDisabledButtons(Graphics graphics)
		{
			if (ImageList == null)
			{
				return;
			}
			ColorMatrix fade = new ColorMatrix(new float[][] {
				new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
				new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
				new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
				new float[] { 0, 0, 0, 0.5f, 0 },
				new float[] { 0, 0, 0, 0, 1 } });
			using (ImageAttributes attributes = new ImageAttributes())
			using (Brush background = new SolidBrush(BackColor))
			{
				attributes.SetColorMatrix(fade);
				foreach (ToolBarButton button in Buttons)
				{
					if (button.Enabled || !button.Visible || button.Style == ToolBarButtonStyle.Separator ||
						button.ImageIndex < 0 || button.ImageIndex >= ImageList.Images.Count)
					{
						continue;
					}
					Rectangle bounds = button.Rectangle;
					Size imageSize = ImageList.ImageSize;
					if (bounds.Width < imageSize.Width || bounds.Height < imageSize.Height)
					{
						continue;
					}
					Rectangle inside = Rectangle.Inflate(bounds, -2, -2);
					graphics.FillRectangle(background, inside);

					bool textBelow = button.Text != null && button.Text.Length > 0 && TextAlign == ToolBarTextAlign.Underneath;
					int imageTop = textBelow ? inside.Y + 1 : bounds.Y + (bounds.Height - imageSize.Height) / 2;
					Rectangle imageBounds = new Rectangle(bounds.X + (bounds.Width - imageSize.Width) / 2, imageTop, imageSize.Width, imageSize.Height);
					graphics.DrawImage(ImageList.Images[button.ImageIndex], imageBounds,
						0, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel, attributes);
					if (textBelow)
					{
						Rectangle textBounds = new Rectangle(inside.X, imageBounds.Bottom, inside.Width, inside.Bottom - imageBounds.Bottom);
						TextRenderer.DrawText(graphics, button.Text, Font, textBounds, SystemColors.GrayText,
							TextFormatFlags.HorizontalCenter | TextFormatFlags.Top);
					}
				}
			}
		}
		#endregion
	}
}
