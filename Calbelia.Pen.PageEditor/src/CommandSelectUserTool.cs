using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Sets which selection tool the user has chosen on the PageControl; this command cannot be
	/// undone. SetUp stores a SelectionToolEnum value, and Execute assigns it to UserSelectionTool.
	/// </summary>
	public class CommandSelectUserTool : AbstractCommand
	{
		#region Members
		private PageControl m_pageControl;
		private PageControl.SelectionToolEnum m_userTool;
		#endregion

		public CommandSelectUserTool(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				// For now, always considered as runnable
				return true;
			}
		}

		public override void SetUp(object commandArgs)
		{
			// Test for valid parameter
			if(commandArgs is PageControl.SelectionToolEnum)
			{
				// Arguments of any other type are ignored, so Execute reapplies the stored value,
				// which is the enum's default on a new command.
				m_userTool = (PageControl.SelectionToolEnum) commandArgs;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.UserSelectionTool = m_userTool;
		}
		#endregion
	}
}
