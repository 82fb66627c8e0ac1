/*
 * Drives a splash view. The picture is kept until Show, while text and topmost settings go
 * straight to the current view. Show runs the view's Show on a new named thread, so the caller is
 * not blocked. Kill brings the process main form to the foreground when there is one, then tells
 * the view to close.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Calbelia.UI.SplashScreen;
using Calbelia.Windows.Forms;

namespace Calbelia.SplashScreen
{
    public class SplashController : ISplashController
    {
        private ISplashView m_view;
        private Image m_picture;

        public ISplashView View
        {
            get { return m_view; }
            set { m_view = value; }
        }

        public Image Picture
        {
            set { m_picture = value; }
        }

        public string Text
        {
            set { m_view.DisplayText(value); }
        }


        public SplashController()
        {
            m_view = new StandardSplashView();
        }

        public bool TopMost
        {
            get { return m_view.TopMost; }

            set { m_view.TopMost = value; }
        }

        public void Show()
        {
            // The stored picture reaches the view before its thread starts; if Picture was never
            // set, null is passed.
            m_view.DisplayPicture(m_picture);
            ThreadStart showThreadDelegate = m_view.Show;
            var showDialogThread = new Thread(showThreadDelegate);
            showDialogThread.Name = "SplashScreenThread";
            showDialogThread.Start();
        }

        public void Kill()
        {
            Form mainForm = ControlServices.CurrentProcessMainForm;
            if (mainForm != null)
            {
                ControlServices.SetForeground(mainForm);
            }

            m_view.Kill();
        }
    }
}
