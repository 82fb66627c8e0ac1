/*
 * Changes the graphics page's area filter as a command that can be undone. A SetAreaFilterParam
 * carries the new filter, plus a flag and size for resizing the control afterwards. SetUp stores
 * the parameter object, the current filter and a clone of the selection. Execute applies the new
 * filter through ChangeSettings and empties the selection. Undo applies the old filter, again
 * through ChangeSettings, and reinstates the saved clone.
 */
using System;
using Calbelia.CommandManagement;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	// This class is used to pass paramaters using CommandHistory.Execute()
	public class SetAreaFilterParam
	{
		#region Members
		/// <summary>
		/// Filter value written into GraphicsPageSettings.AreaFilter.
		/// </summary>
		public int areaFilter;
		/// <summary>
		/// When true, ChangeSettings sets the control to updatedMaxSize; when false, it restores
		/// the earlier zoom factor.
		/// </summary>
		public bool updateSize;
        public Size updatedMaxSize;
		#endregion
	}

	public class CommandSetAreaFilter : AbstractReversibleCommand
	{
		#region Members
		private PageControl m_pageControl;
		/// <summary>
		/// The caller's parameter object, kept by reference; its updateSize and updatedMaxSize also
		/// govern Undo.
		/// </summary>
		private SetAreaFilterParam m_setAreaFilterParam;
		private int m_previousAreaFilter;
		private Selection m_previousSelection;
		#endregion

		public CommandSetAreaFilter(string tag, PageControl pageControl)
			: base(tag)
		{
			m_pageControl = pageControl;
		}
		#region Overriden methods
		public override bool Runnable
		{
			get
			{
				if(m_pageControl.DrawingManager == null)
					return false;
				return true;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if(commandArgs is SetAreaFilterParam)
			{
				m_setAreaFilterParam = commandArgs as SetAreaFilterParam;
				m_previousAreaFilter = m_pageControl.DrawingManager.GraphicsPage.Settings.AreaFilter;

                // A clone, because Execute empties the live selection in place.
                m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
            GraphicsPageSettings settings = m_pageControl.DrawingManager.GraphicsPage.Settings;
            settings.AreaFilter = m_setAreaFilterParam.areaFilter;
			ChangeSettings(settings);
            // The selection is emptied after the new settings are applied; Undo reinstates the
            // clone from SetUp.
            m_pageControl.DrawingManager.Selection.Empty();
        }

        public override void Undo()
		{
            GraphicsPageSettings settings = m_pageControl.DrawingManager.GraphicsPage.Settings;
            settings.AreaFilter = m_previousAreaFilter;
			ChangeSettings(settings);
            m_pageControl.DrawingManager.Selection = m_previousSelection;
        }

		/// <summary>
		/// Records Scale before ModifyGraphicsSettings, so that without a resize the zoom in effect
		/// before the change can be set again afterwards.
		/// </summary>
		protected void ChangeSettings(GraphicsPageSettings settings)
		{
			float prevZoomFactor = m_pageControl.Scale;
			m_pageControl.ModifyGraphicsSettings(settings);
			if(m_setAreaFilterParam.updateSize)
                m_pageControl.Size = m_setAreaFilterParam.updatedMaxSize;
			else
				m_pageControl.Scale = prevZoomFactor;
		}
		#endregion
    
		public override object Clone()
		{
			CommandSetAreaFilter clone = new CommandSetAreaFilter(CommandName, m_pageControl);
			// The parameter object is shared between the copy and this command, not duplicated.
			clone.m_setAreaFilterParam = m_setAreaFilterParam;
			clone.m_previousAreaFilter = m_previousAreaFilter;
			// The null check covers a command whose SetUp received no SetAreaFilterParam.
			clone.m_previousSelection = m_previousSelection != null ? m_previousSelection.Clone() : null;
			CopyTo(clone);
			return clone;
		}
}
}
