/*
 * Renders each page of a document to a JPEG in the system temp folder, then deletes the files on
 * Dispose once Outlook has read them. The constructor writes the files and back-dates their
 * last-access time. It then watches the temp folder for last-access changes, and each change for a
 * listed path removes that path from the unread list. When the list empties, the reset event is
 * set, which releases the wait in Dispose before the watcher stops and the files are deleted.
 */
namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
	using System;
	using System.Collections;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Threading;
	using Calbelia.Pen.Ink.Sdk;
	using Calbelia.Persistence;

	public class TemporaryFiles : IDisposable
	{
		public TemporaryFiles(IDocument document)
		{
			CreateFileList(document);
			// A document with no pages leaves nothing to read, so the event is set at once and
			// Dispose does not wait.
			if (m_unreadFiles.Count == 0)
			{
				m_evReadyToDispose.Set();
			}

			m_fileSystemWatcher = new FileSystemWatcher(Path.GetTempPath());
			m_fileSystemWatcher.NotifyFilter = NotifyFilters.LastAccess;
			m_fileSystemWatcher.Changed += new FileSystemEventHandler(OnFileSystemChanged);
			m_fileSystemWatcher.EnableRaisingEvents = true;
		}

		~TemporaryFiles()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Blocks until OnFileSystemChanged has seen an access to every file, or at most a
				// minute (a cancelled mail never reads them). Watcher events arrive on a
				// thread-pool thread.
				m_evReadyToDispose.WaitOne(60000, false);

				m_fileSystemWatcher.EnableRaisingEvents = false;
				m_fileSystemWatcher.Changed -= new FileSystemEventHandler(OnFileSystemChanged);
				m_fileSystemWatcher.Dispose();

				foreach (string fileFullPath in m_filesPath)
				{
					bool deleteFile = false;
					// A file that cannot be deleted, such as one still open, is logged and left
					// behind.
					while (!deleteFile)
					{
						try
						{
							File.Delete(fileFullPath);
							deleteFile = true;
						}
						catch (Exception exception)
						{
							PlugIn.Instance.Platform.LogMessage(true, exception.Message);
							deleteFile = true;
						}
					}
				}
			}
		}

		public string[] FilesPath
		{
			// Returns a new array each time.
			get { return (string[])m_filesPath.ToArray(typeof(string)); }
		}

		private void OnFileSystemChanged(object sender, FileSystemEventArgs e)
		{
			// Paths compare case-insensitively, and only the first match is removed; events for
			// unlisted files change nothing but still reach the empty check.
			for (int i = 0; i < m_unreadFiles.Count; i++)
			{
				string fileFullPath = (string)m_unreadFiles[i];
				if (String.Compare(fileFullPath, e.FullPath, true) == 0)
				{
					m_unreadFiles.RemoveAt(i);
					break;
				}
			}

			if (m_unreadFiles.Count == 0)
			{
				m_evReadyToDispose.Set();
			}
		}

		/// <summary>
		/// Names use the static counter, bumped once per page: document "Notes.pen" with counter 5
		/// and three pages gives Notes5-001.jpg, Notes6-002.jpg and Notes7-003.jpg, while a single
		/// page gives Notes5.jpg.
		/// </summary>
		private void CreateFileList(IDocument document)
		{
			DateTime now = DateTime.Now;
			DateTime lastAccessDateTime = now.AddDays(-2);

			foreach (IPage page in document.Pages)
			{
				String filename = Path.GetFileNameWithoutExtension(document.Name);
				filename = filename + m_fileNumber;
				m_fileNumber++;

				if (document.Pages.Count > 1)
				{
					filename = filename + "-" + (page.Index + 1).ToString("000");
				}

				filename += ".jpg";

				string outFilePath = Path.Combine(Path.GetTempPath(), filename);

                var imageGenerator = ImageGeneratorFactory.Create(page.Areas.Drawing);
				imageGenerator.IncludePageComments = true;
				System.Drawing.Bitmap bitmap = imageGenerator.GetBitmap((int)Configuration.Export.ImageResolution);
				ImageSerializer.SaveAs(bitmap, outFilePath, ImageFormat.Jpeg);
				bitmap.Dispose();
				m_filesPath.Add(outFilePath);
				m_unreadFiles.Add(outFilePath);
				// Setting the last-access time two days back means a later read moves it forward,
				// which the watcher filtering on LastAccess reports.
				File.SetLastAccessTime(outFilePath, lastAccessDateTime);
			}
		}

		private ArrayList m_filesPath = new ArrayList();
		private ArrayList m_unreadFiles = new ArrayList();
		private FileSystemWatcher m_fileSystemWatcher;
		private ManualResetEvent m_evReadyToDispose = new ManualResetEvent(false);
		private static uint m_fileNumber = 0;
	}
}
