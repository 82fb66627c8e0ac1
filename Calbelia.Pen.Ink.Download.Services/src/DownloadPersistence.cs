/*
 * Saves ink documents to disk through one static access manager, and rescues pages from failed
 * downloads into backup documents. SaveDocument picks a route from CanModifyFile: DontCare
 * serializes directly, False or a document in the trash gets a new path first, and anything else
 * is locked, serialized, saved through the manager and unlocked. RescuePageDownload builds a name
 * with GetBackupFileName, wraps the page in a new document and saves it, looping on failure while
 * letting the user choose another folder when blocking windows are allowed. FileManager must be
 * set before any save, because SaveDocument reads it first.
 */
using System;
using System.Windows.Forms;
using Calbelia.UI.Extensions;
using Calbelia.Diagnostics.Log;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Win32;

namespace Calbelia.Pen.Ink.Download.Services
{
	/// <summary>
	/// Summary description for DownloadPersistencyService.
	/// </summary>
	public class DownloadPersistence
	{
		/// <summary>
		/// Static, so a single manager serves every caller in the process.
		/// </summary>
		private static IAccessManager m_fileManager;
		protected static Log t;
        /// <summary>
        /// Pre-selected in the folder browser on later rescues; it starts empty and changes only
        /// when the user confirms a folder with OK.
        /// </summary>
        private static string m_lastBackupDirectory = string.Empty;

        /// <summary>
        /// Defines the IAccessManager that will be used to save/lock/modify files.
        /// </summary>
        public static IAccessManager FileManager
        {
            get
            {
                return m_fileManager;
            }
            set
            {
                m_fileManager = value;
            }
        }

        #region Constructors
        /// <summary>
        /// Initializes static members of the DownloadPersistencyService class.
        /// </summary>
        static DownloadPersistence()
		{
            t = new Log();
		}
	
		/// <summary>
		/// Prevent the creation of a new instance of the class.
		/// </summary>
		protected DownloadPersistence() { }
		#endregion

		/// <summary>
		/// Save Document on file
		/// If the file name already exists, rename existing filename
		/// </summary>
		public static void SaveDocument(IDocument document)
		{  
            // Reading FileManager while it is still null throws a NullReferenceException here.
            Calbelia.Logic.Bool modifiable = FileManager.CanModifyFile(document.FullName);

			// DontCare skips locking entirely and also ignores NestedInTrash.
			if (modifiable == Calbelia.Logic.Bool.DontCare)
			{
                SerializeDocument(document);
                return;
			}
			else if (modifiable == Calbelia.Logic.Bool.False || document.NestedInTrash)
			{
                // The document's own FullName is overwritten, so the caller sees the new path
                // after return.
                document.FullName = FileNameBuilder.BuildNewFilePath(document.FullName);
                SerializeDocument(document);
			}
            else
            {
                // The bool result is not passed on; an exception from the locked save reaches the
                // caller, which is what makes RescuePageDownload retry.
                DelegateSaveDocument(document);
            }
        }

        /// <summary>
        /// Called when a download failed: try to recover the downloaded strokes
        /// to a bkp file (the original filename is keeped with a ".recup" extension
        /// and the stroke is added to a temporary document, which is saved.
        /// Returns the bkp pen file name
        /// </summary>
        /// <param name="page">page to be saved into backup file</param>
        /// <returns>IDocument (containing the given page)</returns>
        public static IDocument RescuePageDownload(IPage page)
        {          
            IDocument bkpdoc = null;

            t.MethodEntry(page.Id);
            
            bool retry = true;
            // The first attempt targets the documents folder; later attempts use whatever folder
            // the user picked.
            string directoryPath = Startup.DocumentsDir;

            while (retry)
            {
                try
                {
                    // Recomputed on every attempt, so each retry gets a fresh timestamp and the
                    // current directoryPath.
                    string bkpfile = GetBackupFileName(page, directoryPath);
                    bkpdoc = Factory.CreateDocument(bkpfile);
                    bkpdoc.Pages.Add(page);
                    SaveDocument(bkpdoc);
                    // Reached only when SaveDocument did not throw.
                    retry = false;
                }
                catch (Exception exc)
                {
                    t.Error(string.Format("Failed to create a backup pen file for page {0} : {1}",
                                          page.Id, exc.Message));

                    // Without blocking windows, the first failure ends the rescue and returns
                    // null.
                    if (!Calbelia.Pen.Settings.Download.BlockingWindowsAllowed)
                    {
                        t.Error("download rescue failed... strokes are lost!!!");
                        return null;
                    }
                    else
                    {
                        Calbelia.UI.Extensions.FolderBrowserDialog fd = new Calbelia.UI.Extensions.FolderBrowserDialog();
                        // If CreateDocument succeeded, the failing file path is shown; otherwise
                        // only the folder.
                        string bkpName = bkpdoc != null ? bkpdoc.FullName : directoryPath;
                        fd.Description = string.Format(Calbelia.Pen.Resources.Manager.GetString("InvalidFolder"),
                                                        bkpName);
                        fd.SelectedPath = m_lastBackupDirectory;
                        IWin32Window win32window = null;
                        try
                        {
                            // Uses the first top-level window of the first process named after the
                            // tray icon file as the dialog owner; any failure leaves the owner
                            // null and the dialog opens unowned.
                            win32window = (IWin32Window)NativeWindowHandle.GetProcessTopLevelWindows(System.Diagnostics.Process.GetProcessesByName(
                                System.IO.Path.GetFileNameWithoutExtension(Calbelia.Pen.Configuration.TrayIconPath))[0].Id)[0];
                        }
                        catch { }
                          
                        DialogResult result = fd.ShowDialog(win32window);
                        // OK leaves retry true, so the loop tries again in the chosen folder.
                        if (result == DialogResult.OK)
                        {
                            directoryPath = fd.SelectedPath;
                            m_lastBackupDirectory = fd.SelectedPath;
                        }
                        else
                        {
                            // Answering No keeps the loop going with the same folder, so the same
                            // failure can bring the dialog back.
                            if (MessageBox.Show(
                                win32window,
                                string.Format(Resources.Manager.GetString("CancelDownloadText"), bkpName),
                                Resources.Manager.GetString("CancelDownloadCaption"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                t.Error("User canceled the download rescue for " + bkpName + " ... strokes are lost!!!");
                                return null;
                            }
                        }
                    }
                }
            }

            // FullName may differ from the computed backup name if the save had to rename the
            // file.
            return bkpdoc;
        }

        /// <summary>
        /// Gets the backup file name.
        /// </summary>
        /// <param name="page">The page to save into backup file.</param>
        /// <param name="directoryPath">The directory path.</param>
        /// <returns></returns>
        public static string GetBackupFileName(IPage page, string directoryPath)
        {
            t.MethodEntry(page.Id, directoryPath);

            // PostIt and Form pages use fixed resource names, Subject naming and no page number,
            // ignoring the download naming setting.
            if (page.Properties.Activity == ActivityType.PostIt)
            {
                return FileNameBuilder.BuildDownloadBackupFilePath(
                    directoryPath, "",
                    DateTime.Now,
                    Resources.PostItFileName, FileNamingMode.Subject);
            }
            else if (page.Properties.Activity == ActivityType.Form)
            {
                return FileNameBuilder.BuildDownloadBackupFilePath(directoryPath, "",
                    DateTime.Now,
                    Resources.FormFileName, FileNamingMode.Subject);
            }
            else
            {
                string strUntitledDocName = Resources.Manager.GetString("UntitledDocumentName");
            
                string pageNum = "";
                // The page_num attribute is optional; without it the page number stays an empty
                // string.
                if (page.CustomAttributes.Contains("page_num"))
                {
                    pageNum = page.CustomAttributes["page_num"];
                }

                string path;
                path = FileNameBuilder.BuildDownloadBackupFilePath(
                    directoryPath, pageNum,
                    DateTime.Now,
                    strUntitledDocName, Calbelia.Pen.Settings.Download.FileNaming);
                
                t.MethodEnd(path);
                return path;
            }
        }

        /// <summary>
        /// Method to save the document using locks
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        protected static bool DelegateSaveDocument(IDocument document)
        {
            // Captured before serializing because SerializeDocument may change document.FullName;
            // lock, save and unlock must all use the original name.
            string strFileName = document.FullName;
            // Taken outside the try, so the finally block only unlocks a file whose lock call
            // returned.
            FileManager.LockFile(strFileName);
            bool serialized = false;
            try
            {
                serialized = SerializeDocument(document);
                // SaveFile is called only when the file was written under the original name; a
                // fallback write under a new name is not reported to the manager.
                if (serialized)
                {
                    FileManager.SaveFile(strFileName);
                }
            }
            catch (Exception e)
            {
                string msg = string.Format("Error during document save, reason {0}", e.Message);
                t.Error(msg);
                // The error is logged and rethrown; the finally block still releases the lock.
                throw e;
            }
            finally
            {
                FileManager.UnlockFile(strFileName);            
            }

            return serialized;
        }

        /// <summary>
        /// Serialize a document
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected static bool SerializeDocument(IDocument doc)
        {
            t.MethodEntry(doc.FullName);
            // A new serializer is created for each call.
            IDocumentSerialization ps = DocumentSerializerFactory.Create();
            try 
            {
                ps.Save(doc.FullName, doc);
                return true;
            }
            catch 
            {
                // After any failure the document is written once more under a new path and keeps
                // that name; a second failure propagates. Returning false tells callers the file
                // landed under a different name.
                doc.FullName = FileNameBuilder.BuildNewFilePath(doc.FullName);
                ps.Save(doc.FullName, doc);
                return false;
            }
        }
    }
}
