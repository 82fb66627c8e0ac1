/*
 * Both parameters are ref, so a handler can change the Message and the callDefWndProc flag.
 */
namespace Calbelia.Win32
{
	using System.Windows.Forms;

	public delegate void WindowMessageHandler(ref Message m, ref bool callDefWndProc);
}
