using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;

using Calbelia.Diagnostics.Log;
using Calbelia.Win32;
using Calbelia.Win32.Constants;

namespace Calbelia.Pen.Device.Server
{
	internal class PasswordTextBox : TextBox
	{
		[NonSerialized]
		private static Log log = new Log();
		private System.ComponentModel.Container components = null;

		public PasswordTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public override bool PreProcessMessage(ref Message m)
		{
			if (m.Msg == (int)WindowMessage.WM_CHAR)
			{
				log.MethodEntry((WindowMessage)m.Msg, m.WParam, m.LParam);

				char ch = (char)(int)m.WParam;

				if (ch < 0x0020)
				{
					// Exclude control characters excluding Ctrl + V (paste).
					switch (ch)
					{
						// Ctrl + V arrives as SYN in WM_CHAR. Other control characters pass
						// through unchecked.
						case (char)ControlCharacter.SYN:
							// Ctrl + V.
							if (PreProcessClipboard())
							{
								return true;
							}
							break;
					}
				}
				else
				{
					if (PreProcess(ch))
					{
						return true;
					}
				}
			}

			return base.PreProcessMessage(ref m);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// Pastes that arrive as WM_PASTE rather than Ctrl + V keystrokes are checked here
				// too.
				case (int)WindowMessage.WM_PASTE:
					if (PreProcessClipboard())
					{
						return;
					}
					break;
			}

			base.WndProc (ref m);
		}

		private bool PreProcess(string s)
		{
			return PreProcess(s.ToCharArray());
		}

		private bool PreProcess(char ch)
		{
			return PreProcess(new char[] { ch });
		}

		/// <summary>
		/// Returns true to refuse the input, after beeping, so callers can drop the message.
		/// </summary>
		private bool PreProcess(char[] chars)
		{
			// Bytes of the selection are subtracted because typing or pasting replaces it. For
			// example, with 30 bytes of text, 1 byte selected and "é" (2 bytes) inserted, the
			// count is 31 and the input is accepted; 32 or more is refused.
			UTF8Encoding encoding = new UTF8Encoding();
			// Don't count bytes to be replaced by selected text.
			int count = encoding.GetByteCount(this.Text) - encoding.GetByteCount(this.SelectedText) + encoding.GetByteCount(chars);

			// Leave room for the terminating NUL.
			if (count < 32)
			{
				// OK.
				return false;
			}
			else
			{
				// Too big.
				SafeNativeMethods.MessageBeep(0);
				return true;
			}
		}

		private bool PreProcessClipboard()
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			// Unicode text is tried before ANSI text so that non-ASCII characters are counted as
			// they will be inserted.
			if (dataObject.GetDataPresent(DataFormats.UnicodeText))
			{
				string s = (string)dataObject.GetData(DataFormats.UnicodeText);

				return PreProcess(s);
			}
			else if (dataObject.GetDataPresent(DataFormats.Text))
			{
				string s = (string)dataObject.GetData(DataFormats.Text);

				return PreProcess(s);
			}
			else
			{
				// With no text on the clipboard, the paste is left to the base control.
				return false;
			}
		}
	}
}
