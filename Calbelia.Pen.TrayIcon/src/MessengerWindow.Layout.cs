using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The layout half of the messenger window: what the pop-up says about one download and which
	/// links it offers.
	/// </summary>
	public partial class MessengerWindow
	{
		private const int LinkGap = 2;
		private const int CloseMargin = 8;

		/// <summary>
		/// Titles the frame with the synchronizee, lists the categories the download went to and
		/// stacks the links that apply under the text: the transaction log (a pen that keeps one,
		/// unless the brand hides it), the Organizer and the form processor (when the brand allows
		/// them and they are installed). The window's full size (realSize) is the frame's.
		/// </summary>
		private void SetupLayout(ArrayList notifiedCategories)
		{
			string name = m_synchronizee.FriendlyName;
			string[] categories = (string[])notifiedCategories.ToArray(typeof(string));

			framedControl.Title = name;
			labelDownload.Text = String.Format(Resources.All.GetString("MessengerDownloadText"),
				name, String.Join(", ", categories));

			IPen pen = m_synchronizee as IPen;
			bool transactionLog = false;
			try
			{
				transactionLog = !m_alwaysHideTransactionLog && (pen != null) && pen.HasTransactionLogSupport;
			}
			catch (PenNotAvailableException)
			{
			}
			linkLabelTransactionLog.Visible = transactionLog;
			linkLabelOrganizer.Visible = m_allowLinkOrganizerVisible && Configuration.OrganizerPresent;
			linkLabelWriteSynch.Visible = m_allowLinkWriteSyncVisible && Configuration.LfpaIsAvailable;

			// The designer set no handler on this link.
			linkLabelTransactionLog.LinkClicked -= new LinkLabelLinkClickedEventHandler(TransactionLogLink_LinkClicked);
			linkLabelTransactionLog.LinkClicked += new LinkLabelLinkClickedEventHandler(TransactionLogLink_LinkClicked);

			int top = labelDownload.Bottom + LinkGap;
			foreach (LinkLabel link in new LinkLabel[] { linkLabelTransactionLog, linkLabelOrganizer, linkLabelWriteSynch })
			{
				if (link.Visible)
				{
					link.Top = top;
					top = link.Bottom + LinkGap;
				}
			}

			if (CloseBitmap == null)
			{
				CloseBitmap = CreateCloseBitmap();
			}
			CloseBitmapSize = new Size(CloseBitmap.Width / 3, CloseBitmap.Height);
			CloseBitmapLocation = new Point(framedControl.Right - CloseBitmapSize.Width - CloseMargin, CloseMargin);

			realSize = framedControl.Size;
			SetFormRegion();
		}

		/// <summary>
		/// The frames' close button, normal, hover and pressed side by side.
		/// </summary>
		private static Bitmap CreateCloseBitmap()
		{
			string[] names = { "Buttons.For_Frames.btn_fermez_normal.png", "Buttons.For_Frames.btn_fermez_dessus.png", "Buttons.For_Frames.btn_fermez_pression.png" };
			const int side = 16;
			Bitmap bitmap = new Bitmap(side * names.Length, side);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				for (int i = 0; i < names.Length; i++)
				{
					Image image = Resources.All.GetImage(names[i]);
					if (image != null)
					{
						graphics.DrawImage(image, new Rectangle(i * side, 0, side, side));
					}
				}
			}
			return bitmap;
		}
	}
}
