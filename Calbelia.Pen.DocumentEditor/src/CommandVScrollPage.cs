/*
 * Wraps the view's page-scroll call as a command that is runnable only while the controller holds
 * a document; unlike the large-scroll command, it takes no argument.
 */
using System;

using Calbelia.CommandManagement;


namespace Calbelia.Pen.DocumentEditor
{
	#region public class CommandVScrollPage : Calbelia.CommandManagement.AbstractCommand
	public class CommandVScrollPage : Calbelia.CommandManagement.AbstractCommand
	{
		#region Data members
		protected DocumentEditorController m_controller = null;
		#endregion Data members

		public CommandVScrollPage(string commandName, DocumentEditorController controller) : base(commandName)
		{
			m_controller = controller;					
		}

		public override bool Runnable
		{
			get
			{
				return m_controller.Document != null;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Execute does not recheck the document, so it relies on callers honouring Runnable
			// first.
			m_controller.View.VScrollPage();		
		}
	}
	#endregion public class CommandVScrollPage : Calbelia.CommandManagement.AbstractCommand
}
