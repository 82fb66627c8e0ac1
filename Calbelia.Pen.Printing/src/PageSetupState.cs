using System;
using System.Drawing.Printing;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// This class is a snapshot of a <see cref="PageSetup"/>, useful if it is to be used again some time later.
	/// </summary>
    [Serializable]
    public class PageSetupState
	{	

		/// <summary>
		/// Property to read a saved state of <see cref="PageSetup"/>.
		/// </summary>
		public bool Color
		{
			// The color flag is copied by value when the snapshot is taken.
			get
			{
				return m_color;
			}
		}

		/// <summary>
		/// Property to read a saved state of <see cref="PageSetup"/>.
		/// </summary>
		public bool Landscape
		{
			get
			{
				return m_landscape;
			}
		}

		/// <summary>
		/// Property to read a saved state of <see cref="PageSetup"/>.
		/// </summary>
		public Margins Margins
		{
			get
			{
				return m_margins;
			}
		} 

		/// <summary>
		/// Saves the values to the specified page setup.
		/// </summary>
		/// <param name="pageSetup">This page setup is to be snapshot</param>
		public PageSetupState(PageSetup pageSetup)
		{
			// Only color, orientation and margins are kept. Paper size and printer choice are not
			// part of the snapshot.
			m_color = pageSetup.PrintDocument.DefaultPageSettings.Color;
			m_landscape = pageSetup.PrintDocument.DefaultPageSettings.Landscape;
            // The margins are copied into a new object, so later edits to the document's margins
            // leave the snapshot unchanged.
            m_margins = new Margins(pageSetup.PrintDocument.DefaultPageSettings.Margins.Left, pageSetup.PrintDocument.DefaultPageSettings.Margins.Right,
													pageSetup.PrintDocument.DefaultPageSettings.Margins.Top, pageSetup.PrintDocument.DefaultPageSettings.Margins.Bottom);
		}


		/// <summary>
		/// Attribute which corresponds to the status of the color component in <see cref="PageSetup"/>
		/// </summary>
		protected bool m_color;

		/// <summary>
		/// Attribute which corresponds to the status of the landscape component in <see cref="PageSetup"/>
		/// </summary>
		protected bool m_landscape;

		/// <summary>
		/// Attribute which corresponds to the status of the margins components in <see cref="PageSetup"/>
		/// </summary>
		protected Margins m_margins;
	}
}
