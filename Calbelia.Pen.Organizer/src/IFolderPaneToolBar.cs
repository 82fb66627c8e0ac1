/*
 * Declares a toolbar that exposes two view buttons, the same pair that IFolderPane also exposes.
 */
namespace Calbelia.Pen.Organizer
{
	using System.Drawing;
	using System.Windows.Forms;


	using Calbelia.Resources;

	using Calbelia.Notifications;

	using Calbelia.Pen.Ink.HandwrittenData;

	public interface IFolderPaneToolBar
	{
		#region Properties
		ToolBarButton ViewMainButton
		{
			get;
		}

		ToolBarButton ViewAllButton
		{
			get;
		}
		#endregion
	}
}
