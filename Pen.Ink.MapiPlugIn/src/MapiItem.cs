/*
 * Runs each e-mail creation on its own STA thread. On that thread a Form is run in a message loop;
 * its Load handler calls MapiController.CreateEmail with the form's handle as parent window, then
 * closes the form, which ends the loop and the thread. For Outlook Express, a CBT hook watches
 * activated dialog windows and closes any that match a fixed pattern of styles and child controls.
 * CreateEMail returns as soon as the thread starts. Exceptions thrown on that thread do not reach
 * its caller.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Calbelia.Win32;
using Calbelia.Mail;

namespace Calbelia.Pen.Ink.PlugIns.Mapi
{
	internal class MapiItem : IDisposable
	{
		private MapiItem(MapiController controller, string subject, string to, string cc, string bcc, string[] attachments, string body)
		{
			m_controller = controller;
			m_subject = subject;
			m_to = to;
			m_cc = cc;
			m_bcc = bcc;
			m_body = body;
			m_attachments = attachments;
			
			m_thread = new Thread(new ThreadStart(ThreadProc));
			// The apartment state has to be set before Start.
			m_thread.ApartmentState = ApartmentState.STA;
			m_thread.Start();
		}

		~MapiItem()
		{ 
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this); 
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public static void CreateEMail(MapiController controller, string subject, string to, string cc, string bcc, string[] attachments, string body)
		{
			new MapiItem(controller, subject, to, cc, bcc, attachments, body);
		}

		private void ThreadProc()
		{
			LocalCbtHook outlookExpressHook = null;
			Form parkForm = new Form();

			parkForm.Load +=new EventHandler(OnParkFormLoad);

			bool isOutlookExpress = m_controller.MapiClient.Name == "Outlook Express";

			try
			{
				if (isOutlookExpress)
				{
					outlookExpressHook = new LocalCbtHook();
					outlookExpressHook.IncludeFilters.Add(LocalCbtHook.DialogFilter);
					outlookExpressHook.WindowActivated += new LocalCbtHook.WindowEventHandler(OnOutlookExpressErrorMessageActivated);
				}

				Application.Run(parkForm);
			}
			finally
			{
				if (outlookExpressHook != null)
				{
					outlookExpressHook.Dispose();
				}

				parkForm.Dispose();
			}

			// Keeps this item, and so its message fields, reachable until the thread has finished
			// with them.
			GC.KeepAlive(this);
		}

		private void OnParkFormLoad(object sender, EventArgs e)
		{
			Form parkForm = sender as Form;

			m_controller.CreateEmail(parkForm.Handle, m_subject, m_to, m_cc, m_bcc, m_attachments, m_body);
			parkForm.Close();
		}

		private void OnOutlookExpressErrorMessageActivated(NativeWindowHandle window)
		{
			if (IsErrorMessageDialogBox(window))
			{
				window.Close();
			}
		}

		/// <summary>
		/// Matches a dialog only if its style and extended style each include every bit of the
		/// given masks and it has exactly three children in the order Button, Static, Static.
		/// </summary>
		private bool IsErrorMessageDialogBox(NativeWindowHandle window)
		{
			int expectedStyle = 0;

			expectedStyle = 0x00000080;
			int actualStyle = (int)window.Style;

			if ((actualStyle & expectedStyle) != expectedStyle)
			{
				return false;
			}

			expectedStyle = 0x00010001;
			int actualExtendedStyle = (int)window.ExtendedStyle;

			if ((actualExtendedStyle & expectedStyle) != expectedStyle)
			{
				return false;
			}

			if (window.Children.Length != 3)
			{
				return false;
			}

			if (window.Children[0].ClassName != "Button")
			{
				return false;
			}

			if (window.Children[1].ClassName != "Static")
			{
				return false;
			}

			if (window.Children[2].ClassName != "Static")
			{
				return false;
			}
			return true;
		}

		private MapiController m_controller;
		private Thread m_thread;
		private string m_subject;
		private string m_to;
		private string m_cc;
		private string m_bcc;
		private string m_body;
		private string[] m_attachments;
	}
}
