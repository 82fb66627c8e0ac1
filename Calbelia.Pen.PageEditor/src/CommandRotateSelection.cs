/*
 * Rotates the current selection by a float angle as a command that can be undone. Before anything
 * changes, SetUp saves a clone of the selection, the page's Synchronizable flag and the Drawing
 * area's RecognitionDirty flag. Execute rotates the live selection, can clear Synchronizable, and
 * marks recognition as dirty. Undo puts back the saved selection and both saved flags. An angle of
 * 0, or a rotation that reports failure, marks the run as having changed nothing.
 */
using System;
using System.Text;

using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	public class CommandRotateSelection : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		private float m_rotationAngle;
		private Selection m_previousSelection;
		private bool m_previouslySynchronizable;
		/// <summary>
		/// Set only when the page has a Drawing area; otherwise it keeps its earlier value, which
		/// is false on a new command.
		/// </summary>
		private bool m_previouslyDirty;
		#endregion

		public CommandRotateSelection(string tag, PageControl pageControl) :
			base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				// Rotating requires a loaded page, a control that is not read-only, and something
				// selected.
				if((m_pageControl.DrawingManager == null) ||m_pageControl.IsReadOnly || m_pageControl.DrawingManager.Selection.IsEmpty)
					return false;
				return true;
			}
		}

		public override void SetUp(object commandArgs)
		{
			// No arguments or no current drawing --> don't do anything
			if(commandArgs == null)
				return;

			// The argument must be a boxed float; any other type throws on the cast.
			m_rotationAngle = (float) commandArgs;
			// The copy is made before Execute, so Undo still has the pre-rotation selection
			// whatever Rotate does to the live object.
			m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
			// Synchronizable
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
			// Dirty
			IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
			if (drawingArea != null)
			{
				m_previouslyDirty = drawingArea.RecognitionDirty;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Because of short-circuiting, an angle of 0 never calls Rotate; a false return from
			// Rotate also cancels, and both flags are left untouched.
			if((m_rotationAngle == 0) || !m_pageControl.DrawingManager.Selection.Rotate(m_rotationAngle))
			{
				Reversible = false;
				return;
			}

			// The &= can only clear the flag, so the value saved in SetUp is what Undo needs to
			// turn it back on.
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
			
			// Reset the recognition
			IArea currentArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
			if(currentArea != null)
				currentArea.RecognitionDirty = true;

			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		/// <summary>
		/// The angle is passed as the format argument of the localized description text.
		/// </summary>
		public override string Description
		{
			get
			{
				return string.Format(Resources.Manager.GetString("CommandRotateSelectionDescription"),
					m_rotationAngle);
			}
		}

		public override void Undo()
		{
			// Installs the clone itself, not a copy of it.
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			
			IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
			if (drawingArea != null)
			{
				// Without this, undoing a rotation would leave recognition marked as out of date.
				drawingArea.RecognitionDirty = m_previouslyDirty;
			}
			
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandRotateSelection command = new CommandRotateSelection(CommandName, m_pageControl);
			command.m_rotationAngle = m_rotationAngle;
			// The copy gets its own selection clone, so executing or undoing it cannot change this
			// command's saved state.
			command.m_previousSelection = m_previousSelection.Clone();
            command.m_previouslySynchronizable = m_previouslySynchronizable;
            command.m_previouslyDirty = m_previouslyDirty;
			CopyTo(command);
			return command;
		}
		#endregion
	}
}
