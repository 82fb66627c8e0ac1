using System;
using System.Windows.Forms;
using Calbelia.Win32;
using Calbelia.Win32.Constants;

namespace Calbelia.Diagnostics.Log
{
	/// <summary>
	/// A WndProc method logger. 
	/// This class can be used to log the actions performed by the windows's message queue.
	/// The messages are logged in the following format:
	/// <code><message_text>[<hWnd>]&lt;message_name&gt; (<message_decimal_code>) [ ; <list_of_parameters> ]</code>
	/// where hWnd is a string containing the handle to the window in hexdecimal format.
	/// Note that the message text is in the current culture while the message name always in English. 
	/// </summary>
	/// <remarks>
	/// This logger is a TRACE level logger.
	/// </remarks>
	/// <example>
	/// [D52E] [Ctrl] #49 >> Entering WndProc[HWND D52E, WM_SYSTEM_COMMAND(0x0112), SC_RESTORE(0xF120), (IntPtr)0x0 ]
	/// [D52E] [Ctrl] #50 << Exiting WndProc
	/// </example>
	internal class WndProcLogger : WindowSubclasser 
	{
		/// <summary>
		/// Instantiates a new window proc logger for the given window handle.
		/// </summary>
		/// <param name="hWnd">The handle to the window we want to intercept the messages sent by the windows' subsytem</param>
		public WndProcLogger(IntPtr hWnd)
            :
            base(hWnd)
        {
        }
        /// <summary>
        /// Every message is logged and then passed on unchanged to the base procedure, so the
        /// logger only observes and never alters how the window behaves.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The handle is formatted as at least four hex digits after truncation to 32 bits, and
            // the message number is cast to WindowMessage so the log shows a name rather than a
            // bare number.
            Log.MethodEntry(m.HWnd.ToInt32().ToString("X4"), (WindowMessage) m.Msg, m.WParam, m.LParam);
            base.WndProc (ref m);
        }
		[NonSerialized]
		private static Log Log = new Log();
	}
}
