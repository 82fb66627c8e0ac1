/*
 * Decides whether a menu item is shown from the selected page control's read-only state. Two items
 * built with opposite visibleInEditor values are never shown at the same time.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Context showing a menu item either for editable or for read-only pages
	/// </summary>
	public class MenuItemVisibleContext : DefaultCommandInvocationContext	
	{
		#region Constructors

		private DocumentEditorController m_controller;
		private bool m_visibleInEditor;
		

		public MenuItemVisibleContext(object control, AbstractEvents eventType, DocumentEditorController controller, bool visibleInEditor) 
			:base(control, eventType)
		{
			m_controller = controller;
			m_visibleInEditor = visibleInEditor;
		}
		#endregion Constructors

				
		#region Visible

		/// <summary>
		/// commandRunnable is ignored. When visibleInEditor is true, the item shows only on
		/// editable pages; when it is false, the item shows only on read-only pages.
		/// </summary>
		public override bool Visible(bool commandRunnable)
		{
			if(m_visibleInEditor)
			{
				return !m_controller.View.SelectedPageControl.IsReadOnly;
			}
			else
			{
				return m_controller.View.SelectedPageControl.IsReadOnly;
			}
		}
		#endregion Visible
	}
}
