/*
 * Declares a toolbar contract: a settable visibility flag, the underlying Windows Forms ToolBar,
 * and read-only access to each command button, so callers can wire buttons without the concrete
 * toolbar type.
 */
using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Interface toolbar
	/// </summary>
	public interface IMainToolBar
	{
		bool Visible
		{
			get;

			set;
		}

		ToolBar ParentToolBar
		{
			get;
		}
		
		ToolBarButton OpenButton
		{
			get;
		}

		ToolBarButton SaveButton
		{
			get;
		}

		ToolBarButton UndoButton
		{
			get;
		}

		ToolBarButton RedoButton
		{
			get;
		}

		ToolBarButton CopyToClipboardButton
		{
			get;
		}

		ToolBarButton AddWordsToLexiconButton
		{
			get;
		}

		ToolBarButton SearchButton
		{
			get;
		}
	}
}
