/*
 * Wraps a reversible command owned by the selected page control so that it can run at document
 * level. SetUp fetches that page command and records the page index, page control index, scroll
 * position and both modification flags. Execute runs the command, writes the page back to the
 * controller and marks the document or the page as modified. Undo and Redo reselect the recorded
 * page, replay the page command, write the result back, and restore or reapply the flags and the
 * scroll position. SetUp must run before Execute, Undo, Redo or Clone, since all of them use the
 * command it fetches.
 */
using System;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
	#region public class GenericReversibleCommand : Calbelia.CommandManagement.AbstractReversibleCommand 
	/// <summary>
	/// Defines a command to capsulate a reversible command acting on a page.
	/// When executed, this command executes encapsulated command and set the document
	/// status to modified involving an updating of the associated page.
	/// </summary>
	public class GenericReversibleCommand : Calbelia.CommandManagement.AbstractReversibleCommand 
	{
		#region Data members
		/// <summary>
		/// Null until SetUp fetches it from the page control that is selected at that moment.
		/// </summary>
		private AbstractReversibleCommand m_subCommand;
		private string m_subCommandName;
		private int m_currentIndex;
		private int m_selectedPageControlIndex;
		/// <summary>
		/// Captured in SetUp and put back at the end of Undo and Redo, after UpdateUI, so the view
		/// returns to its earlier scroll offset.
		/// </summary>
		PointF m_scrollRelativePosition;
		
		protected DocumentEditorController m_controller = null;
		private bool m_documentPreviouslyModified = false;
		private bool m_somePagesPreviouslyModified = false;
		private bool m_refreshFilmstrip = false;
		/// <summary>
		/// Chooses how Execute, Undo and Redo update the modification flags; it stays
		/// PageIsUnsynchronizable when the two-argument constructor is used.
		/// </summary>
		private Effect m_effect = Effect.PageIsUnsynchronizable;
		#endregion Data members

		#region Constructors 

		public GenericReversibleCommand(string commandName, DocumentEditorController controller) : base(commandName)
		{			
			// The command is looked up on the page control selected at construction time, so the
			// contract fails when that control's command of this name is missing or not
			// reversible.
			Require.IsTrue((controller.View.SelectedPageControl.GetCommand(commandName) is AbstractReversibleCommand), 
				"Failed to build a reversibleGenericCommand from a non reversible command :"+commandName);		
			m_subCommandName = commandName;
			m_controller = controller;
		}

		public GenericReversibleCommand(string commandName, DocumentEditorController controller, Effect effect) : base(commandName)
		{			
			Require.IsTrue((controller.View.SelectedPageControl.GetCommand(commandName) is AbstractReversibleCommand), 
				"Failed to build a reversibleGenericCommand from a non reversible command :"+commandName);		
			m_subCommandName = commandName;
			m_controller = controller;
			m_effect = effect;
		}

		public GenericReversibleCommand(string commandName, DocumentEditorController controller, Effect effect, bool refreshFilmstrip) : base(commandName)
		{			
			Require.IsTrue((controller.View.SelectedPageControl.GetCommand(commandName) is AbstractReversibleCommand), 
				"Failed to build a reversibleGenericCommand from a non reversible command :"+commandName);		
			m_subCommandName = commandName;
			m_controller = controller;
			m_effect = effect;
			m_refreshFilmstrip = refreshFilmstrip;
		}


		public override bool Runnable
		{
			get
			{
				// Asks the currently selected page control on each call, not the command captured
				// in SetUp.
				return m_controller.View.SelectedPageControl.GetCommand(m_subCommandName).Runnable;
			}
		}

		public override void SetUp(object commandArgs)
		{
			m_subCommand = (AbstractReversibleCommand)m_controller.View.SelectedPageControl.GetCommand(m_subCommandName);
			m_currentIndex = m_controller.SelectedPageIndex;
			m_selectedPageControlIndex = m_controller.View.SelectedPageControlIndex;
			// The page and scroll state are recorded before the sub-command is set up, so Undo and
			// Redo can return to this page after the user moves elsewhere.
			m_scrollRelativePosition = m_controller.View.ScrollRelativePosition;

			m_subCommand.SetUp(commandArgs);
			
			// Saved so that Undo restores the exact earlier values instead of simply clearing the
			// flags.
			m_documentPreviouslyModified = m_controller.DocumentIsModified;
			m_somePagesPreviouslyModified = m_controller.SomePagesAreModified;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Read before the sub-command runs so that the states before and after can be compared
			// below.
			bool synchronizable = m_controller.GetPage(m_currentIndex).Synchronizable;

			// Reversible is set to true first so that the sub-command can clear it; the wrapper
			// copies the result, and a non-reversible run changes no modification flag.
			m_subCommand.Reversible = true;
			m_subCommand.Execute(sender, e);
			
			if (m_controller.Document != null)
			{
				m_controller.UpdatePage(m_currentIndex, m_controller.GetPage(m_currentIndex));
			}

			this.Reversible = m_subCommand.Reversible;
			if (this.Reversible)
			{
				switch (m_effect)
				{
					case Effect.DocumentIsModified:
						m_controller.DocumentIsModified = true;
						break;
					case Effect.PageIsUnsynchronizable:
						// Only a page that turns from synchronizable to unsynchronizable counts as
						// a page change. True before and false after sets SomePagesAreModified,
						// while true/true, false/false or false/true set DocumentIsModified.
						if (synchronizable && !m_controller.GetPage(m_currentIndex).Synchronizable)
							m_controller.SomePagesAreModified = true;
						else
							m_controller.DocumentIsModified = true;
						break;
				}
			}
			
			m_controller.View.UpdateUI();

			if (m_refreshFilmstrip)
			{
				// The page is reselected before its film-strip thumbnail is redrawn from the
				// drawing manager stored for that index.
				m_controller.SelectPage(m_currentIndex);
				m_controller.View.FilmStrip
					.RefreshPage(m_currentIndex, (DrawingManager)m_controller.View.DrawingManagerList[m_currentIndex]);
			}
		}

		public override string ToolTip
		{
			get
			{
				// Fetched afresh rather than taken from m_subCommand, so a tip is available before
				// SetUp has run.
				AbstractReversibleCommand subCommand = (AbstractReversibleCommand)m_controller.View.SelectedPageControl.GetCommand(m_subCommandName);
				if(subCommand == null)
					return string.Empty;

				return subCommand.ToolTip;
			}
		}

		public override string Description
		{
			get { return (m_subCommand == null ? string.Empty : m_subCommand.Description); }
		}

		/// <summary>
		/// Set command to a previous status (before execution)
		/// </summary>
		public override void Undo()
		{
			// Reselecting the recorded page and page control makes SelectedPageControl the one the
			// sub-command acted on, which the following lines rely on.
			m_controller.View.SelectPage(m_currentIndex, m_selectedPageControlIndex, true);
			
			// Execute undo command for selected page
			m_subCommand.Undo();
			m_controller.View.DrawingManagerList[m_currentIndex] = m_controller.View.SelectedPageControl.DrawingManager;
			
			if (m_controller.Document != null)
			{
				m_controller.UpdatePage(m_currentIndex, m_controller.View.SelectedPageControl.DrawingManager.GraphicsPage.Page);
			}

			// DocumentIsModified restores only the document flag. PageIsUnsynchronizable restores
			// both, since Execute may have set either one.
			switch (m_effect)
			{
				case Effect.DocumentIsModified:
					m_controller.DocumentIsModified = m_documentPreviouslyModified;
					break;
				case Effect.PageIsUnsynchronizable:
					m_controller.SomePagesAreModified = m_somePagesPreviouslyModified;
					m_controller.DocumentIsModified = m_documentPreviouslyModified;
					break;
			}

			m_controller.View.UpdateUI();
			if (m_refreshFilmstrip)
			{
				m_controller.View.FilmStrip.RefreshPage(m_currentIndex, m_controller.View.SelectedPageControl.DrawingManager);
			}
			m_controller.View.ScrollRelativePosition = m_scrollRelativePosition;
		}
		
		/// <summary>
		/// Set command to a future status (after execution)
		/// </summary>
		public override void Redo()
		{
			m_controller.View.SelectPage(m_currentIndex, m_selectedPageControlIndex, true);
			
			// Execute Redo command for selected page
			bool synchronizable = m_controller.GetPage(m_currentIndex).Synchronizable;
			// The synchronizable state is read just before Redo, so the same before-and-after test
			// as in Execute decides which flag is set.
			m_subCommand.Redo();

			m_controller.View.DrawingManagerList[m_currentIndex] = m_controller.View.SelectedPageControl.DrawingManager;
			if (m_controller.Document != null)
			{
				m_controller.UpdatePage(m_currentIndex, m_controller.View.SelectedPageControl.DrawingManager.GraphicsPage.Page);
			}
			switch (m_effect)
			{
				case Effect.DocumentIsModified:
					m_controller.DocumentIsModified = true;
					break;
				case Effect.PageIsUnsynchronizable:
					if (synchronizable && !m_controller.GetPage(m_currentIndex).Synchronizable)
						m_controller.SomePagesAreModified = true;
					else
						m_controller.DocumentIsModified = true;
					break;
			}
			m_controller.View.UpdateUI();
			if (m_refreshFilmstrip)
			{
				m_controller.View.FilmStrip.RefreshPage(m_currentIndex, m_controller.View.SelectedPageControl.DrawingManager);
			}
			m_controller.View.ScrollRelativePosition = m_scrollRelativePosition;
		}

		/// <summary>
		/// Clone this command
		/// </summary>
		public override object Clone()
		{
			// The constructor copies the name, controller, effect and film-strip option, and
			// repeats the reversibility check against the currently selected page control.
			GenericReversibleCommand rc = new GenericReversibleCommand(m_subCommandName, m_controller, m_effect, m_refreshFilmstrip);
			// Requires SetUp to have run, since m_subCommand is null before then; the copy gets
			// its own object from the sub-command's Clone.
			rc.m_subCommand = (AbstractReversibleCommand)m_subCommand.Clone();
			rc.m_currentIndex = m_currentIndex;			
			rc.m_selectedPageControlIndex = m_selectedPageControlIndex;	
			rc.m_documentPreviouslyModified = m_documentPreviouslyModified;
			rc.m_somePagesPreviouslyModified = m_somePagesPreviouslyModified;
			rc.m_scrollRelativePosition = m_scrollRelativePosition;
			base.CopyTo( rc );
			return rc;
		}
		#endregion Methods
	}
	#endregion public class GenericReversibleCommand : Calbelia.PageEditor.AbstractReversibleCommand 
}
