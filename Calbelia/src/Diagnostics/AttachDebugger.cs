/*
 * When attach is true, shows a modal message box naming the process, blocking the calling thread
 * until it is dismissed so a debugger can be attached first.
 */
namespace Calbelia.Diagnostics
{
    using System;
    using System.Windows.Forms;

    public class AttachDebugger
    {
        public static void Attach(bool attach, string processName)
        {
            if (attach == false)
            {
                return;
            }

            MessageBox.Show(String.Format("Attach {0} in debugger and then click", processName));
        }
    }
}
