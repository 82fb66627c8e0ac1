using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Calbelia.Pen
{
    /// <summary>
    /// Extension of the .NET StatusBar
    /// </summary>
    public class ProgressStatusBar:StatusBar
    {
        #region Constructors
        /// <summary>
        /// Constructor for the ProgressStatusbar
        /// </summary>
        public ProgressStatusBar()
        {
			// no visible grip on the lower right corner
            SizingGrip = false;
			// Panels are visible and can be used
            ShowPanels = true;
        }
        #endregion


        /// <summary>
        /// Called when the statusbar needs to be drawn
        /// </summary>
        /// <param name="e">StatusBarDrawItemEventArgs, see .NET docs for specification</param>
        protected override void OnDrawItem(StatusBarDrawItemEventArgs e)
        {
            // check the panels that support progress display updating
            if(e.Panel.GetType().ToString().EndsWith("ProgressPanel"))
            {
                // The panel is matched by the end of its type name, so only ProgressPanel and
                // types whose names end the same way are painted as progress.
                ProgressPanel panel = (ProgressPanel)e.Panel;

                // Draw a progress bar if value is > minimum
                if(panel.Value > panel.Minimum)
                {
                    // The fill is the share of Value in Maximum, not of the range above Minimum;
                    // Value 50 with Maximum 100 on a 200 pixel panel gives 100 pixels. A Maximum
                    // of 0 gives a division by zero.
                    int visiblewidth = (int)((double)panel.Value/(double)panel.Maximum * panel.Width);

                    Rectangle fill = e.Bounds;

                    // The gradient spans the whole panel, so a partial fill shows only the
                    // white-to-ForeColor start of the gradient.
                    LinearGradientBrush brush = new LinearGradientBrush(fill, Color.White, panel.ForeColor, 0.0f);

                    fill.Width = visiblewidth;
                    e.Graphics.FillRegion(brush, new Region(fill));
                    // The text is drawn over the bar across the full bounds, not only across the
                    // filled part.
                    e.Graphics.DrawString(panel.Text, Control.DefaultFont, Brushes.Black, e.Bounds);

					//clean the brush
					brush.Dispose();
                }
                else
				{
                    // At or below Minimum the panel is drawn in the default way.
                    base.OnDrawItem(e);
				}
            }
            else
                base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Extension of the .NET StatusBarPanel
    /// </summary>
    public class ProgressPanel: StatusBarPanel
    {
        #region Constructors
        /// <summary>
        /// Constructor for the ProgressPanel
        /// </summary>
        public ProgressPanel()
        {
			// owner drawn so the status bar can paint the progress
            Style = StatusBarPanelStyle.OwnerDraw;
            // Default bar colour; ForeColor can be set to change it.
            ForeColor = Color.FromArgb(143,174,204);
        }
        #endregion

		
        /// <summary>
        /// Gets or sets the panel's minimal progress value.
        /// </summary>
		public	int Minimum
		{
			get			
            { 
                return m_Minimum; 
            }
			set			
            { 
                m_Minimum = value; 
            }
		}

        /// <summary>
        /// Property for setting the complete progress value
        /// </summary>
        public int Maximum
        {
            get			
            { 
                return m_Maximum; 
            }
			set			
            { 
                m_Maximum = value; 
            }
        }

		/// <summary>
		/// the actual progress of the job being executed
		/// </summary>
		public int Value
		{
			get			
            { 
                return m_Value; 
            }
			set			
            { 
                m_Value = value; 
            }
		}
    	
        /// <summary>
        /// Can be used to set the color of the progress bar.
        /// </summary>
        public Color ForeColor
        { 
            get			
            { 
                return m_Color; 
            }
			
			set			
            { 
                m_Color = value; 
            }
        }

        /// <summary>
        /// member variables:
        /// m_Color: the forecolor of the progress bar
        /// m_Minimum: the minimum progress value
        /// m_Maximum: the maximum progress value
        /// m_value: the current progress value
        /// </summary>
        private Color       m_Color;
        /// <summary>
        /// The minimum is 1, so a Value of 1 does not yet show a bar.
        /// </summary>
        private int         m_Minimum = 1;
        private int         m_Maximum = 100;
        private int         m_Value = 0;
    }
}
