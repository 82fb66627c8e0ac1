using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Organizer{ 
	/// <summary>
	/// Implements a CDocumentDisplayer that is intended to display the contents of 
	/// a folder in an EditOnLss application.
	/// </summary>
	public class FormsNavigationPaneDisplayer : AllNavigationPaneDisplayer
	{					
		/// <summary>
		/// Standard FormsNavigationPaneDisplayer object constructor
		/// </summary>
		/// <param name="navigationPane">The ListView control that is used to 
		/// display document lists</param>
		public FormsNavigationPaneDisplayer(ListView navigationPane) 
			: base(navigationPane)
		{		    
		}

		/// <summary>
		/// Uses the same rows and title format as the all-documents list; only the icon differs.
		/// </summary>
		public override System.Drawing.Icon Icon
		{
			get
			{
                return Calbelia.Pen.Resources.FormsDocumentsIcon; 			}
		}
		
		public override string Title
		{
			get
			{
				// The all-documents title, e.g. "Forms (2)".
				return base.Title;
			}
		}
	}
}
