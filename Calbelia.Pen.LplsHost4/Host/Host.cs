using System;

namespace Calbelia.Pen.LplsHost4
{
    /// <summary>
    /// The pen host program: creates the director, initializes it (which starts the device
    /// engine), runs until the engine asks the program to quit, then exits the director.
    /// </summary>
    public class Host
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Directors.Application director = new Directors.Application();
            if (!director.InitInstance())
                return 1;
            System.Windows.Forms.Application.Run();
            director.ExitInstance(true);
            return 0;
        }
    }
}
