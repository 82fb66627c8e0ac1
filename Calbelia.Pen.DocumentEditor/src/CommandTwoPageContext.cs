/*
 * Two command contexts follow whether the document view is in the two-page preview style. One
 * reports the command's marked state and the other picks a tool-bar image index from the same
 * test, so both track the view's current style rather than a stored flag.
 */
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Context marking the two-page command while the two-page view is shown
	/// </summary>
    public class CommandTwoPageContext : DefaultCommandContext
	{		
		#region Constructors

		public CommandTwoPageContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) 
			:base (control, eventType, controller, contextualHelpStatusBarPanel)
		{			
		}
		#endregion Constructors
		
		/// <summary>
		/// The commandRunnable argument is ignored; the mark depends only on the view's current
		/// preview style.
		/// </summary>
		public override bool Marked(bool commandRunnable)
		{
			return m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.TwoPages;
		}
	}

	/// <summary>
	/// Tool bar context choosing the two-page or one-page icon
	/// </summary>
    public class CommandTwoPageToolBarContext : DefaultCommandContext
	{		
		#region Constructors
		
		public CommandTwoPageToolBarContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) 
			:base (control, eventType, controller, contextualHelpStatusBarPanel)
		{			
		}
		#endregion Constructors

		const int TWO_PAGES_ICON_INDEX = 0;
		const int ONE_PAGE_ICON_INDEX = 1;

		/// <summary>
		/// Returns 0 while the view is in TwoPages style and 1 for every other style, such as
		/// FitToWindow or Zoom.
		/// </summary>
		public override int ImageIndex 
		{
			get 
			{
				return m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.TwoPages ? 
					TWO_PAGES_ICON_INDEX :
					ONE_PAGE_ICON_INDEX;
			}
		} 
	}
}
