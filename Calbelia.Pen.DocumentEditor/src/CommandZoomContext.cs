/*
 * Two tool contexts bind zoom-out and zoom-in controls to the page-inflating base context, each
 * passing a fixed scale factor and supplying its own localized tool tip from the resource manager.
 */
using System.Drawing;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentEditor
{
	#region public class CommandZoomOutContext : CommandInflatePageContext
	/// <summary>
	/// To catch zoom out events
	/// </summary>
	public class CommandZoomOutContext : CommandInflatePageContext
	{
		/// <summary>
		/// 0.6666667 is the reciprocal of the zoom-in factor 1.5 (1.5 × 0.6666667 ≈ 1.0000001), so
		/// the two factors form a matched pair.
		/// </summary>
		public CommandZoomOutContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) 
			:base(control, eventType, 0.6666667f, controller, contextualHelpStatusBarPanel)
		{				
		}

		/// <summary>
		/// Get associated tip
		/// </summary>		
		public override string ToolTip
		{ 
			get
			{
				return Resources.Manager.GetString("CommandZoomOutToolTip");
			}
		}
	}
	#endregion public class CommandZoomOutContext : CommandInflatePageContext

	#region public class CommandZoomInContext : CommandInflatePageContext
	/// <summary>
	/// To catch zoom in events
	/// </summary>
	public class CommandZoomInContext : CommandInflatePageContext
	{				
		/// <summary>
		/// Passes 1.5 to the base context, the counterpart of the 0.6666667 used for zooming out.
		/// </summary>
		public CommandZoomInContext(object control, AbstractEvents eventType, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) 
			:base(control, eventType, 1.5f, controller, contextualHelpStatusBarPanel)
		{				
		}

		/// <summary>
		/// Get associated tip
		/// </summary>		
		public override string ToolTip
		{ 
			get
			{
				return Resources.Manager.GetString("CommandZoomInToolTip");
			}
		}
	}
	#endregion public class CommandZoomInContext : CommandInflatePageContext

}
