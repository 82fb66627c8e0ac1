using System;
using System.Text;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Selects everything of a given Selection.SelectionType, as a command that can be undone.
	/// SetUp takes the type, as supplied for example by CommandSelectAllDefaultInvocationContext,
	/// and keeps a reference to the current selection. Execute asks the drawing manager to select
	/// that type, and Undo installs the saved reference again.
	/// </summary>
	public class CommandSelectType : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private Selection m_previousSelection;
		private Selection.SelectionType m_type;
		#endregion

		public CommandSelectType(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				// Needs only a loaded page; unlike the tool-specific selection commands it does
				// not depend on the active tool.
				if(m_pageControl.DrawingManager == null)
					return false;

				return true;
			}
		}

		public override void SetUp(object commandArgs)
		{
			// Arguments of any other type are ignored, and the previous type and saved selection
			// stay as they were.
			if(commandArgs is Selection.SelectionType)
			{
				Selection.SelectionType type = (Selection.SelectionType) commandArgs;
				m_type = type;

				// Kept by reference, not cloned, so Undo relies on Select(m_type) leaving this
				// object unchanged.
				m_previousSelection = m_pageControl.DrawingManager.Selection;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.DrawingManager.Select(m_type);

			// Nothing selected => cancel the command
			if(m_previousSelection.IsEmpty && m_pageControl.DrawingManager.Selection.IsEmpty)
				Reversible = false;

			// Repaints even when the command was cancelled.
			m_pageControl.Invalidate();
		}

		public override string Description
		{
			get
			{
				// The resource key is built from the enum member's name, so each SelectionType
				// needs a matching CommandSelect{name}TypeDescription entry.
				string resourceName = string.Format("CommandSelect{0}TypeDescription", m_type.ToString());
				return Resources.Manager.GetString(resourceName);
			}
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSelectType command = new CommandSelectType(CommandName, m_pageControl);
			command.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
			command.m_type = m_type;

			CopyTo(command);
			return command;
		}
		#endregion
	}
}
