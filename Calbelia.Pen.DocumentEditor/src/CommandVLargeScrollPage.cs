/*
 * Scrolls the document view vertically by an amount given before execution, and is runnable only
 * while the vertical scroll bar is shown.
 */
using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentEditor
{
	#region public CommandVLargeScrollPage : AbstractCommand
	public class CommandVLargeScrollPage : Calbelia.CommandManagement.AbstractCommand
	{
		#region Data members
		protected float m_val;
		protected DocumentEditorController m_controller = null;
		#endregion Data members

		public CommandVLargeScrollPage(DocumentEditorController controller) : base(DocumentEditorCommands.VLargeScrollPage)
		{
			m_controller = controller;					
		}

		public override bool Runnable
		{
			get
			{
				return m_controller.View.VScrollBarVisible;
			}
		}

		public override void SetUp(object commandArgs)
		{
			// The argument must be a boxed float: a boxed double or int throws
			// InvalidCastException, and null throws NullReferenceException. Until SetUp runs,
			// Execute passes 0.
			m_val = (float) commandArgs;
		}

		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.View.VLargeScrollPage(m_val);		
		}
	}
	#endregion public CommandVLargeScrollPage : AbstractCommand
}
