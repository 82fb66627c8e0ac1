/*
 * Declares the main toolbar contract. It covers visibility, the host ToolBar, one button per
 * document command (such as rename, delete, edit, grouping, keywords and search) and a method that
 * recomputes the toolbar's size.
 */
namespace Calbelia.Pen.Organizer
{
	using System.Drawing;
	using System.Windows.Forms;


	using Calbelia.Resources;

	using Calbelia.Notifications;

	using Calbelia.Pen.Ink.HandwrittenData;

	public interface IMainToolBar
	{
		#region Properties

		bool Visible
		{
			get;
			set;
		}

		/// <summary>
		/// The containing WinForms ToolBar, as opposed to the individual buttons below.
		/// </summary>
		ToolBar ParentToolBar
		{
			get;
		}

		ToolBarButton RenameButton
		{
			get;
		}

		ToolBarButton DeleteButton
		{
			get;
		}

		ToolBarButton EditButton
		{
			get;
		}

		ToolBarButton NewButton
		{
			get;
		}

		ToolBarButton PrintButton
		{
			get;
		}

		ToolBarButton GroupButton
		{
			get;
		}

		ToolBarButton UngroupButton
		{
			get;
		}

		ToolBarButton PropertiesButton
		{
			get;
		}

		ToolBarButton AddKeywordsButton
		{
			get;
		}

		ToolBarButton SearchButton
		{
			get;
		}

		ToolBarButton IoTagsButton
		{
			get;
		}

        #endregion

        #region Methods

        void UpdateSize();

        #endregion
    }
}
