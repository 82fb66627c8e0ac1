using System;
using System.Windows.Forms;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Interface IHM
	/// </summary>
	public interface ITextConverterView : IWin32Window
	{
		/// <summary>
		/// Through IWin32Window the view can own dialogs. These members match Form's own, so a Form
		/// subclass satisfies them without extra code.
		/// </summary>
		void Show();
		
		DialogResult ShowDialog();
		
		void Hide();
		void Refresh();
		void Close();
		
		/// <summary>
		/// isStatusBarVisible
		/// </summary>
	    bool StatusBarVisible
	    {
	        get;
	        
	        set;
	    }
	    
		/// <summary>
		/// isAutoEncreDecreInk
		/// </summary>
	    bool AutoScrollInk
	    {
	        get;
	        
	        set;
	    }
	    
		/// <summary>
		/// isAutoHighLight
		/// </summary>
	    bool AutoHighlightWord
	    {
	        get;
	        
	        set;
	    }
	    
	    /// <summary>
	    /// Menu Fichier
	    /// </summary>
	    Menu FileMenu
        {
	        get;
    	}

	    /// <summary>
	    /// Menu Edition
	    /// </summary>
	    Menu EditMenu
        {
	        get;
    	}

	    /// <summary>
	    /// Menu Affichage
	    /// </summary>
	    Menu ViewMenu
        {
	        get;
    	}

	    /// <summary>
	    /// Menu Actions
	    /// </summary>
	    Menu ActionsMenu
        {
	        get;
    	}

	    /// <summary>
	    /// Menu Outils
	    /// </summary>
	    Menu ToolsMenu
        {
	        get;
    	}

	    /// <summary>
	    /// Menu ?
	    /// </summary>
	    Menu HelpMenu
        {
	        get;
    	}
    	
    	/// <summary>
    	/// Handler signatures for the plug-in runtime's hook and menu-item events.
    	/// </summary>
    	void OnPluginsHooked(object sender, EventArgs e);
		void OnPluginMenuItemAdded(object sender, PluginMenuItemAddedEventArgs e);
		
		IMainToolBar MainToolBar
		{
		    get;
		}
		
		StatusBarPanel ContextualHelpPanel
		{
			get;
		}				

		IDocumentEditorView DocumentEditor
		{
			get;
		}

		/// <summary>
		/// The document the view shows, set from outside the view.
		/// </summary>
		IDocument ActiveDocument
		{
			get;

			set;
		}

		/// <summary>
		/// The converted text, readable and replaceable as a whole.
		/// </summary>
		string ConversionResult
		{
			get;

			set;
		}

		ITextEditor TextEditor
		{
			get;
		}
	}
}
