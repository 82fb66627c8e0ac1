/*
 * Implements a command that toggles the document view between fit-to-window and zoom preview
 * styles; it is runnable only while a document is loaded, and it refreshes the view after each
 * switch.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentEditor
{
	#region public class CommandToggleFitToWindow : Calbelia.CommandManagement.AbstractCommand
	public class CommandToggleFitToWindow : Calbelia.CommandManagement.AbstractCommand
	{
		#region Data members
		/// <summary>
		/// Supplies both the document checked by Runnable and the view whose preview style Execute
		/// changes.
		/// </summary>
		protected DocumentEditorController m_controller = null;
		#endregion Data members

		public CommandToggleFitToWindow(string commandName, DocumentEditorController controller) : base(commandName)
		{
			m_controller = controller;					
		}

		public override bool Runnable
		{
			get
			{
				return m_controller.Document != null ;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{			
			// TwoPages and FitToWindow both go to Zoom, so leaving two-page view through this
			// command lands in Zoom, not FitToWindow. Any other style, including Zoom, goes to
			// FitToWindow.
			if(m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.TwoPages
				|| m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.FitToWindow)
			{
				m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.Zoom;
			}
			else
			{
				m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.FitToWindow;
			}
						
			m_controller.View.UpdateUI();
		}

		public override string ToolTip { get { return Resources.Manager.GetString("CommandFitToWindowToolTip");} }				
	}
	#endregion public class CommandToggleFitToWindow : Calbelia.CommandManagement.AbstractCommand
}
