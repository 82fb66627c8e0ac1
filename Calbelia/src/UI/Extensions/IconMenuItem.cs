using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>Represents a selectable option displayed in a <see cref="MainMenu"/> or <see cref="ContextMenu"/>.</summary>
	/// <remarks>Captures additional drawing interface missing with <see cref="MenuItem"/>, includes custom drawing support and simplified icon drawing.</remarks>
	/// <threadsafety instance="false" />
	public sealed class IconMenuItem : MenuItem
	{
		#region Private members
		/// <summary>
		/// Separates the label from the shortcut text in DisplayedText, so the shortcut appears in
		/// its own tab column.
		/// </summary>
		private static readonly char HorizontalTabulation = '\t';
		private Icon m_icon;
		#endregion

		#region Constructors
		/// <overloads>Initializes a new instance of the <see cref="MenuItem"/> class.</overloads>
		/// <summary>Initializes a new instance of the <see cref="IconMenuItem"/> class.</summary>
		public IconMenuItem() { Initialize(); }

		/// <summary>Initializes a new instance of the <see cref="IconMenuItem"/> class with a specified label.</summary>
		/// <param name="text">The label to display for this menu item. Specify a hyphen (-) to indicate a separator bar.</param>
		public IconMenuItem(string text) : base(text) { Initialize(); }

		/// <summary>Initializes a new instance of the <see cref="IconMenuItem"/> class with a specified label and a specified handler for the <see cref="ItemClick"/> event.</summary>
		/// <param name="text">The label to display for this menu item. Specify a hyphen (-) to indicate a separator bar.</param>
		/// <param name="onClick">An <see cref="EventHandler"/> that handles the <see cref="ItemClick"/> event.</param>
		public IconMenuItem(string text, EventHandler onClick) : base(text, onClick) { Initialize(); }

		/// <summary>Initializes a new instance of the <see cref="IconMenuItem"/> class with a specified label and an array of submenu items.</summary>
		/// <param name="text">The label to display for this menu item. Specify a hyphen (-) to indicate a separator bar.</param>
		/// <param name="items">An array of <see cref="IconMenuItem"/> instances to associate with this menu item.</param>
		public IconMenuItem(string text, MenuItem[] items) : base(text, items) { Initialize(); }

		/// <summary>Initializes a new instance of the <see cref="IconMenuItem"/> class with a specified label, a handler for the <see cref="ItemClick"/> event, and a specified shortcut key.</summary>
		/// <param name="text">The label to display for this menu item. Specify a hyphen (-) to indicate a separator bar.</param>
		/// <param name="onClick">An <see cref="EventHandler"/> that handles the <see cref="ItemClick"/> event.</param>
		/// <param name="shortcut">One of the <see cref="Shortcut"/> values.</param>
		public IconMenuItem(string text, EventHandler onClick, Shortcut shortcut) : base(text, onClick, shortcut) { Initialize(); }

		/// <summary>Initializes a new instance of the <see cref="IconMenuItem"/> class with a merge type, merge order, shortcut, label, handlers for various events, and an array of submenu items.</summary>
		/// <param name="mergeType">A <see cref="MenuMerge"/> value indicating the type of merge for this menu item.</param>
		/// <param name="mergeOrder">The relative position of the item when merged with another menu.</param>
		/// <param name="shortcut">One of the <see cref="Shortcut"/> values.</param>
		/// <param name="text">The label to display for this menu item. Specify a hyphen (-) to indicate a separator bar.</param>
		/// <param name="onClick">An <see cref="EventHandler"/> that handles the <see cref="ItemClick"/> event.</param>
		/// <param name="onPopup">An <see cref="EventHandler"/> that handles the <see cref="Popup"/> event.</param>
		/// <param name="onSelect">An <see cref="EventHandler"/> that handles the <see cref="Select"/> event.</param>
		/// <param name="items">An array of <see cref="IconMenuItem"/> instances to associate with this menu item.</param>
		public IconMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items)
			: base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items) { Initialize(); }
		#endregion

		#region Public members
		/// <summary>Gets or sets the <see cref="IconMenuItem"/> icon.</summary>
		public Icon Icon
		{
			get { return m_icon; }
			set { m_icon = value;  }
		}

		/// <summary>Raises the <see cref="MenuItem.DrawItem"/> event.</summary>
		/// <param name="e">A <see cref="DrawItemEventArgs"/> that contains the event data.</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// The base call runs first so DrawItem subscribers are raised, but anything they paint
			// is covered by the background fill below.
			base.OnDrawItem(e);

			// The selection state picks both the background path and the grayed text style further
			// down.
			bool selected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);

			if (Calbelia.Core.Environment.Vista && !selected)
			{
				// Fill background to get rid of flicker
				e.Graphics.FillRectangle(new SolidBrush(SystemColors.Menu), e.Bounds);
			}
			else
			{
				// Clear background
				e.DrawBackground();
			}

			// Draw icon if specified
			if (Icon != null)
				e.Graphics.DrawIconUnstretched(Icon, e.Bounds);

			// Draw text
			Font font = (DefaultItem ? new Font(e.Font, FontStyle.Bold) : e.Font);
			// The text starts past the check-mark column, for example 16 + 2 = 18 pixels from the
			// left edge when the check is 16 wide; the icon is drawn unstretched at the item's
			// top-left inside that column.
			int x, y;

			// Add 2 pixels to the selection check to align with displayed text
			x = e.Bounds.X + SystemInformation.MenuCheckSize.Width + 2;

			// A fixed 3-pixel drop from the top of the bounds places the text vertically; it does
			// not scale with the font.
			y = e.Bounds.Y + 3;

			if (Calbelia.Core.Environment.Vista)
			{
				// Disabled, unselected items get an embossed look: a white copy offset one pixel
				// down and right, then gray on top. The gray must be drawn second or the shadow
				// would cover it.
				if (!Enabled && !selected)
				{
					e.Graphics.DrawString(DisplayedText, font, new SolidBrush(Color.White), x + 1, y + 1);
					e.Graphics.DrawString(DisplayedText, font, new SolidBrush(Color.FromArgb(160, 160, 160)), x, y);
				}
				else
				{
					// Selected disabled items draw flat gray with no white shadow, which would
					// show against the highlight.
					e.Graphics.DrawString(DisplayedText, font, new SolidBrush(Enabled ? e.ForeColor : Color.FromArgb(160, 160, 160)), x, y);
				}
			}
			else
			{
				e.Graphics.DrawString(DisplayedText, font, new SolidBrush(Enabled ? e.ForeColor : SystemColors.GrayText), x, y);
			}
		}

		/// <summary>Raises the <see cref="MenuItem.MeasureItem"/> event.</summary>
		/// <param name="e">A <see cref="MeasureItemEventArgs"/> that contains the event data.</param>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			// Height is always the system menu height, whatever the icon or font size.
			e.ItemHeight = SystemInformation.MenuHeight;
	
			Font font = SystemInformation.MenuFont;
			// Default items are drawn bold, so they must be measured bold too, or the wider text
			// would be clipped.
			font = (DefaultItem ? new Font(font, FontStyle.Bold) : font);
			// The width covers only the text, including any tab and shortcut. The float from
			// MeasureString is rounded to the nearest integer.
			e.ItemWidth = Convert.ToInt32(e.Graphics.MeasureString(DisplayedText, font).Width);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Every constructor calls this; without OwnerDraw the OnDrawItem and OnMeasureItem
		/// overrides are never used.
		/// </summary>
		private void Initialize() { this.OwnerDraw = true; }

		private string DisplayedText
		{
			get
			{
				// Every ampersand is removed, so mnemonic markers are not drawn and a literal "&&"
				// disappears entirely.
				string text = Text.Replace("&", string.Empty);
				if (ShowShortcut && (Shortcut != Shortcut.None))
				{
					// The Shortcut value is cast to Keys so the converter yields a readable key
					// name instead of an enum member name.
					text += HorizontalTabulation + TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)Shortcut);
				}
				return text;
			}
		}
		#endregion
	}
}
