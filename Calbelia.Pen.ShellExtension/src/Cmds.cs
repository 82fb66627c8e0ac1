/*
 * Defines the commands a shell context menu runs. Each Cmd exposes Invoke. FileCmd subclasses keep
 * the document list they were given. PrintCmd hands all of the list's documents to one
 * PrintManager. GroupCmd and UngroupCmd build a command line of quoted file names for
 * RunIoOrganizer. ActionCmd forwards to a menu item's click. Print exceptions and nonzero
 * organizer results are shown to the user in message boxes.
 */
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Printing;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
    internal abstract class Cmd
    {
        public Cmd()
        {
        }
        abstract public void Invoke();
    }

    internal abstract class FileCmd : Cmd
    {
        /// <summary>
        /// Holds a reference to the caller's list, not a copy, so entries added to it later are
        /// seen at Invoke time; each entry is cast to DocumentInformation there.
        /// </summary>
        protected ArrayList m_documents;

        public FileCmd(ArrayList documents)
        {
            m_documents = documents;
        }
    }

    internal class PrintCmd : FileCmd
    {
        public PrintCmd(ArrayList documents)
            : base(documents)
        {
        }

        public override void Invoke()
        {
            try
            {
                 PrintManager mng;
                 // Unwraps each DocumentInformation into its IDocument so every selected file goes
                 // to a single PrintManager.
                 IDocument [] documents = new IDocument[m_documents.Count];
                 for (int i = 0; i < m_documents.Count; ++i)
                 {
                     documents[i] = ((DocumentInformation)m_documents[i]).Document;
                 }
                 mng = new PrintManager(documents, null, null);
                 mng.Print();
            }
            catch (Calbelia.Pen.Ink.Sdk.PenFileLoadException)
            {
                // A pen file that fails to load gets the invalid-file text; any other exception
                // falls to the generic print message below.
                MessageBox.Show(Resources.Manager.GetString("ErrorInvalidFile"),
                                Resources.Manager.GetString("ErrorPrint"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Catch general exceptions
            catch (Exception)
            {
                MessageBox.Show(Resources.Manager.GetString("ErrorPrintMessage"),
                                Resources.Manager.GetString("ErrorPrint"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    internal abstract partial class IoOrganizerCmd : FileCmd
    {
        public IoOrganizerCmd(ArrayList documents)
            : base(documents)
        {
        }
    }
    internal class GroupCmd : IoOrganizerCmd
    {
        public GroupCmd(ArrayList documents)
            : base(documents)
        {
        }

        public override void Invoke()
        {
            string cmdLine = "/group";
            for (int i = 0; i < m_documents.Count; ++i)
            {
                // Quotes each path so spaces stay inside one argument, e.g. files a and b give
                // /group "a" "b".
                cmdLine = string.Format("{0} \"{1}\"", cmdLine, ((DocumentInformation)m_documents[i]).FileName);
            }

            // Any nonzero value from RunIoOrganizer is treated as failure.
            if (RunIoOrganizer(cmdLine) != 0)
            {
                MessageBox.Show(Resources.Manager.GetString("ErrorInvalidFile"),
                                Resources.Manager.GetString("ErrorGroup"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    internal class UngroupCmd : IoOrganizerCmd
    {
        public UngroupCmd(ArrayList documents)
            : base(documents)
        {
        }

        public override void Invoke()
        {
            string cmdLine = "/ungroup";
            // Only the first entry is passed; InsertUngroupMenu has already read m_documents[0]
            // before creating this command.
            cmdLine = string.Format("{0} \"{1}\"", cmdLine, ((DocumentInformation)m_documents[0]).FileName);
            if (RunIoOrganizer(cmdLine) != 0)
            {
                MessageBox.Show(Resources.Manager.GetString("ErrorInvalidFile"),
                                Resources.Manager.GetString("ErrorUngroup"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }


    internal class ActionCmd : Cmd
    {
        MenuItem m_item;

        public ActionCmd(MenuItem item)
        {
            m_item = item;
        }

        public override void Invoke()
        {
            // Runs the stored menu item's click handling as if the user had picked it.
            m_item.PerformClick();
        }
    }
}
