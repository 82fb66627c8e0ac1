/*
 * Declares the contracts between the editor's parts. IEditor is the outward handle that
 * EditorComponent.Create returns. IEditorView is the window it shows, with menus, a status bar, a
 * document editor and two toolbars. IMainToolBar and IEditionToolBar expose the buttons and pen
 * settings a controller can reach. RotationType names the rotation choices.
 */
using System;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.DocumentEditor;
using System.Drawing;


namespace Calbelia.Pen.Editor
{
	public enum RotationType{ Left_90, Right_90, Custom };

	public interface IMainToolBar{
		bool Visible
		{ get; set; }

		ToolBar ParentToolBar
		{ get; }

		ToolBarButton PrintButton
		{ get; }

		ToolBarButton OpenButton
		{ get; }

		ToolBarButton SaveButton
		{ get; }
		
		ToolBarButton CutButton
		{ get; }

		ToolBarButton CopyButton
		{ get; }

		ToolBarButton PasteButton
		{ get; }

		ToolBarButton UndoButton
		{ get; }

		ToolBarButton RedoButton
		{ get; }

		ToolBarButton InsertBlankPageButton
		{ get; }

		ToolBarButton InsertPageFromFileButton
		{ get; }

		ToolBarButton RotatePageLeftButton
		{ get; }

		ToolBarButton RotatePageRightButton
		{ get; }
        
		ToolBarButton IoTagsButton
		{ get; }
	}

	public interface IEditionToolBar
	{
		bool			Visible
		{ get; set; }

		float			PenWidth
		{ get; set; }

		Color			PenColor
		{ get; set; }

		Calbelia.Pen.TextStyle TextStyle
		{ get; set; }
		
		decimal			Angle
		{ get; set; }
	}

	/// <summary>
	/// Extends IWin32Window so the view can serve as an owner window; EditorComponent also casts it
	/// to Form for Application.Run.
	/// </summary>
	public interface IEditorView : IWin32Window
	{
		void			 Show();
        DialogResult     ShowDialog();
		void			 Hide();
		void             Refresh();
		void			 Close();

		bool			 StatusBarVisible
		{ get; set;}

		Menu			 FileMenu
		{ get; }

		Menu			 EditMenu
		{ get; }

		Menu			 ViewMenu
		{ get; }

		Menu			 InsertMenu
		{ get; }
		
		Menu			 FormatMenu
		{ get; }

		Menu			 ActionsMenu
		{ get; }

		Menu			 ToolsMenu
		{ get; }

		Menu			 HelpMenu
		{ get; }

		/// <summary>
		/// These have event-handler signatures, so the view can be subscribed directly to plugin
		/// events.
		/// </summary>
		void             OnPluginsHooked(object sender, EventArgs e);
		void             OnPluginMenuItemAdded(object sender, PluginMenuItemAddedEventArgs e);

		IMainToolBar	 MainToolBar
		{ get; }

		StatusBarPanel   ContextualHelpPanel
		{ get; }
			
		IDocumentEditorView DocumentEditor
		{ get; }

		IEditionToolBar	 EditionToolBar
		{ get; }

		IDocument		 ActiveDocument
		{ get; set;}
	}

	public interface IEditor
	{
		void			Show();
		void			ShowDialog();
		void			Hide();
		
		IEditorView		View
		{ get; }

		/// <summary>
		/// Write-only; EditorComponent passes the assigned document on to its controller.
		/// </summary>
		IDocument		Document
		{ set; }
	}
}
