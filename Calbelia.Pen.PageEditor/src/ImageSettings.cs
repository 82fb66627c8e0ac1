using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Image Settings that define the way an extraction have to be taken
	/// The main criteria is the stroke selection but you could control extraction
	/// of each type of strokes in a page
	/// </summary>
	public class ImageSettings
	{
		#region Members

		/// <summary>
		/// Holds the drawing context that generation clones for each image.
		/// </summary>
		protected DrawingContext m_drawingContext;
		#endregion Members

		#region Constructors

		/// <summary>
		/// init the settings with a new drawing context
		/// </summary>
		public ImageSettings ()
		{
			this.DrawingContext = new DrawingContext ();
		}

		public ImageSettings (DrawingManager drawingManager)
		{
			// The context is cloned, so changes here leave the manager's own context unchanged.
			this.DrawingContext = drawingManager.DrawingContext.Clone ();
		}

		public ImageSettings (DrawingContext drawingContext)
		{
			// Stored as given and shared with the caller. Later changes by either side affect
			// both.
			this.DrawingContext = drawingContext;
		}
		#endregion

		#region Properties

		public DrawingContext DrawingContext 
		{
			get
			{
				return this.m_drawingContext;
			}
			set
			{
				this.m_drawingContext = value;
			}
		}
		#endregion Properties
	}
}
