using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentEditor
{
	#region public class CommandTwoPage : Calbelia.CommandManagement.AbstractCommand
	/// <summary>
	/// Permit to change page view with two page or one page view.
	/// There are no need to decide which page view will be displayed 
	/// since 2 View mode are mutually exclusive.
	/// </summary>
	public class CommandTwoPage : Calbelia.CommandManagement.AbstractCommand
	{
		#region Data members
		protected DocumentEditorController m_controller = null;
		#endregion Data members

		public CommandTwoPage(string commandName, DocumentEditorController controller) : base(commandName)
		{
			m_controller = controller;					
		}

		/// <summary>
		/// Switches between the two-page view and fit-to-window, never to zoom.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{		
			if(m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.TwoPages)
			{
				m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.FitToWindow;
			}
			else
			{
				m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.TwoPages;
			}

			// Reselecting the current page lays the view out again in the new mode while keeping
			// the same page selected.
			m_controller.SelectPage(m_controller.SelectedPageIndex);
		}

		public override string ToolTip 
		{ 
			get 
			{ 
				// The tooltip names the view the command would switch to: one page while two pages
				// are shown, two pages otherwise.
				return Resources.Manager.GetString
					(m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.TwoPages ? "CommandOnePageToolTip" : "CommandTwoPageToolTip");
			} 
		}																		
	}
	#endregion public class CommandTwoPage : Calbelia.CommandManagement.AbstractCommand
}
