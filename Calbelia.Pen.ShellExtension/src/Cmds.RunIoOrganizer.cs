using System.Diagnostics;

namespace Calbelia.Pen.ShellExtension
{
    internal abstract partial class IoOrganizerCmd
    {
        /// <summary>
        /// Runs the Organizer (its registered path) with the given command line, waits for it and
        /// returns its exit code; a missing Organizer gives -1.
        /// </summary>
        protected int RunIoOrganizer(string cmdLine)
        {
            string organizerPath = Configuration.OrganizerPath;
            if (organizerPath == null || organizerPath.Length == 0)
            {
                return -1;
            }
            using (Process organizer = Process.Start(organizerPath, cmdLine))
            {
                organizer.WaitForExit();
                return organizer.ExitCode;
            }
        }
    }
}
