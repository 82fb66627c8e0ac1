/*
 * Registers and starts the access manager's server process, drives it from a client AccessManager,
 * and checks the file events it sends back. A Listener turns each callback into a text like
 * "FileLocked note.pen" and lets the test block until a given text has arrived. Callbacks come in
 * on other threads, so the list is shared under a lock with Monitor signalling. The test ends by
 * releasing the server and waiting for its process to exit. The second test checks that creating
 * an object of an unregistered service throws a RemotingException.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Logic;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Calbelia remoting (Client, LocalServer, LocalServiceType, events back to the client) through the
    /// access manager: its client library (Calbelia.FileSystem.AccessManager) and server process (Calbelia.FileSystem.AccessManager.Server).
    /// </summary>
    public class RemotingTests
    {
        /// <summary>Records what the access manager reports, as "Event name[ extra]".</summary>
        private class Listener : IFileSystemListener
        {
            /// <summary>
            /// Shared between the callback threads and the waiting test; every access locks the
            /// list itself.
            /// </summary>
            private readonly ArrayList m_events = new ArrayList();

            private void Add(string text)
            {
                lock (m_events)
                {
                    m_events.Add(text);
                    // Wakes every WaitFor so each one rechecks for its own text.
                    Monitor.PulseAll(m_events);
                }
            }

            /// <summary>
            /// Only the file name is kept, so texts don't depend on the temp folder.
            /// </summary>
            private void Add(string name, IItem item) { Add(name + " " + Path.GetFileName(item.Path)); }

            public bool WaitFor(string text)
            {
                DateTime deadline = DateTime.Now.AddSeconds(20);
                lock (m_events)
                {
                    // Any event wakes the waiter, so it loops, rechecks, and waits only for the
                    // time left of its 20 seconds.
                    while (!m_events.Contains(text))
                    {
                        TimeSpan left = deadline - DateTime.Now;
                        // Returns false once the deadline has passed; texts may arrive in any
                        // order, since only presence is checked.
                        if (left <= TimeSpan.Zero)
                            return false;
                        Monitor.Wait(m_events, left);
                    }
                    return true;
                }
            }

            public Control Control { get { return null; } }
            public void EngineSubscribe() { Add("EngineSubscribe"); }
            public void EngineDisposing() { Add("EngineDisposing"); }
            public void EngineDisposed() { Add("EngineDisposed"); }
            public void FolderAdded(IFolder folder) { Add("FolderAdded", folder); }
            public void FolderCreated(IFolder folder) { Add("FolderCreated", folder); }
            public void FolderChanged(IFolder folder) { Add("FolderChanged", folder); }
            public void FolderRenamed(IFolder folder, string oldPath) { Add("FolderRenamed", folder); }
            public void FolderDeleted(IFolder folder) { Add("FolderDeleted", folder); }
            public void FolderDeleting(IFolder folder) { Add("FolderDeleting", folder); }
            public void FolderMoving(IFolder folder) { Add("FolderMoving", folder); }
            public void FolderMoved(IFolder folder) { Add("FolderMoved", folder); }
            public void FolderLocked(IFolder folder) { Add("FolderLocked", folder); }
            public void FolderUnlocked(IFolder folder) { Add("FolderUnlocked", folder); }
            public void FileAdded(IFile file) { Add("FileAdded", file); }
            public void FileCreated(IFile file) { Add("FileCreated", file); }
            public void FileChanged(IFile file) { Add("FileChanged", file); }
            public void FileRenamed(IFile file, string oldPath) { Add("FileRenamed", file); }
            public void FileDeleted(IFile file) { Add("FileDeleted", file); }
            public void FileDeleting(IFile file) { Add("FileDeleting", file); }
            /// <summary>
            /// Move events carry both names, e.g. "FileMoving note.pen moved.pen".
            /// </summary>
            public void FileMoving(IFile file, string newPath) { Add("FileMoving " + Path.GetFileName(file.Path) + " " + Path.GetFileName(newPath)); }
            public void FileMoved(IFile file, string newPath) { Add("FileMoved " + Path.GetFileName(file.Path) + " " + Path.GetFileName(newPath)); }
            public void FileLocked(IFile file) { Add("FileLocked", file); }
            public void FileUnlocked(IFile file) { Add("FileUnlocked", file); }
        }

        [Fact]
        public void AccessManagerStartsItsServerReportsChangesAndLetsItGo()
        {
            // Registered as the setup does (installutil runs this installer).
            Calbelia.FileSystem.AccessManager.Server.Installer installer = new Calbelia.FileSystem.AccessManager.Server.Installer();
            installer.Context = new InstallContext();
            // Runs the server's installer with an empty state table, registering it as the setup
            // does.
            installer.Install(new Hashtable());

            string repository = Path.Combine(Path.GetTempPath(), "calbelia-repository-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(repository);
            string first = Path.Combine(repository, "note.pen");
            string moved = Path.Combine(repository, "moved.pen");
            File.WriteAllText(first, "ink");

            Listener listener = new Listener();
            AccessManager manager = new AccessManager(new SenderId("Editor", Process.GetCurrentProcess().Id), listener);
            // The client's subscription is awaited before the engine is asked for.
            Assert.True(listener.WaitFor("EngineSubscribe"));

            IEngine engine = AccessManagerEngine.Get();
            Process server = Process.GetProcessById(engine.ProcessId);
            // The engine reports a process id that differs from this one, so the server runs in
            // its own process.
            Assert.NotEqual(Process.GetCurrentProcess().Id, server.Id);
            // A second copy of the server does not publish the service again.
            Assert.Throws<AlreadyPublishedException>(() => Calbelia.FileSystem.AccessManager.Server.Engine.Start());

            manager.AddRepository(repository);
            DateTime deadline = DateTime.Now.AddSeconds(20);
            // Polls every 100 ms, for up to 20 seconds, until the server knows the new repository
            // and no longer answers DontCare.
            while (manager.CanModifyFile(first) == Bool.DontCare && DateTime.Now < deadline)
                Thread.Sleep(100);

            manager.LockFile(first);
            manager.SaveFile(first);
            // The file is moved on disk first; the move is then reported under the old path, and
            // the unlock also names the old path.
            File.Move(first, moved);
            manager.MoveFile(first, moved);
            manager.UnlockFile(first);
            Assert.True(listener.WaitFor("FileLocked note.pen"));
            Assert.True(listener.WaitFor("FileChanged note.pen"));
            Assert.True(listener.WaitFor("FileMoving note.pen moved.pen"));
            Assert.True(listener.WaitFor("FileMoved note.pen moved.pen"));
            Assert.True(listener.WaitFor("FileUnlocked note.pen"));

            // After the move, the new path is known and may be modified.
            Assert.Equal(Bool.True, manager.CanModifyFile(moved));
            manager.LockFile(moved);
            // The deletion happens on disk while the file is locked, then is reported.
            File.Delete(moved);
            manager.DeleteFile(moved);
            manager.UnlockFile(moved);
            Assert.True(listener.WaitFor("FileDeleting moved.pen"));
            Assert.True(listener.WaitFor("FileDeleted moved.pen"));

            // The client lets the server go (as when it exits); the short living server then ends.
            manager.Dispose();
            // After the client is disposed, ClientSponsor.Close releases the engine object; the
            // server must then exit within 60 seconds.
            ClientSponsor.Close(engine);
            Assert.True(DownloadEngineFixture.WaitForExit(server, 60000), "the access manager server did not exit");
            Directory.Delete(repository, true);
        }

        [Fact]
        public void CreatingAnObjectOfAServiceNobodyRegisteredFails()
        {
            // No log server is registered on this machine, so there is nothing to start.
            RemotingException e = Assert.Throws<RemotingException>(() => Calbelia.Diagnostics.Log.LogEngine.Create());
            // The failure names the missing registration in its message.
            Assert.Contains("not registered", e.Message);
        }
    }
}
