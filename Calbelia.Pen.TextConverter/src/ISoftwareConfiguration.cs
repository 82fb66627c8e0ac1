using System;
using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Interface for the software configuration manager.
	/// </summary>
	public interface ISoftwareConfiguration
	{
		/// <summary>
		/// Called when the software configuration has changed.
		/// </summary>
		/// <param name="sender">The event sender (System.Type).</param>
		/// <param name="args">The event arguments (EventArgs).</param>
		void SoftwareConfigurationChanged(Object sender, EventArgs args);
		
        /// <summary>
        /// Returns the control the Software configuration UI belongs to.
        /// </summary>
        Control Control
        {
            // SoftwareConfigurationClient reads this once in its constructor and again on every
            // Show.
            get;
        }
        	
	}
}
