/*
 * Runs the device engine end to end against simulated pens, each described by a folder under a
 * temporary directory. The shared fixture starts LPhal.exe under mono, installs the device server
 * and creates the engine once for the whole test class. Each test writes its own pen folder with a
 * distinct serial, creates or deletes that folder's "docked" file, and waits for the engine to
 * report the pen. Results are observed through remoting events that set ManualResetEvents, through
 * pen properties, and through dialogs driven on their own threads. Two tests check lock order and
 * slow status reads by using reflection and a RealProxy directly.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The device engine (Calbelia.Pen.Device.Server, started through Calbelia.Pen.LplsHost4's director by Pen.LplsHost.exe) on simulated
    /// pens: the PHAL stand-in (stubs/Phal) reports the docking, the Lorretro driver stand-in
    /// (stubs/EvmetixLorretro) reads the pen folders.
    /// </summary>
    public class DeviceEngineFixture : IDisposable
    {
        /// <summary>
        /// A GUID makes the folder unique to each fixture instance, so parallel runners never share
        /// pen folders. Dispose deletes it.
        /// </summary>
        public readonly string Pens = Path.Combine(Path.GetTempPath(), "calbelia-pens-" + Guid.NewGuid().ToString("N"));
        public readonly IEngine Engine;
        private readonly Process m_phal;

        public DeviceEngineFixture()
        {
            Directory.CreateDirectory(Pens);
            // The PHAL service and the engine (started by Client.CreateObject) inherit it.
            Environment.SetEnvironmentVariable("EVMETIX_PENS", Pens);
            string bin = Path.GetDirectoryName(typeof(DeviceEngine).Assembly.Location);
            // The exe path is quoted so that a bin directory containing spaces reaches mono as one
            // argument.
            ProcessStartInfo phal = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "LPhal.exe") + "\"");
            phal.UseShellExecute = false;
            m_phal = Process.Start(phal);

            // The server is installed before DeviceEngine.Create. Context is assigned before
            // Install is called, and the empty Hashtable receives the saved install state.
            Calbelia.Pen.Device.Server.Installer installer = new Calbelia.Pen.Device.Server.Installer();
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
            Engine = DeviceEngine.Create();
        }

        /// <summary>Writes a pen folder (undocked) with one page of two strokes.</summary>
        public string MakePen(string name, ulong serial, string extra)
        {
            // The folder starts without a "docked" file, so the pen is undocked until Dock is
            // called.
            string dir = Path.Combine(Pens, name);
            Directory.CreateDirectory(Path.Combine(dir, "pages"));
            // The serial is written in hex: 0x1234567ABC becomes "id=0x1234567ABC". The extra text
            // goes after the fixed keys, which lets a test add a password or a second platform
            // line.
            File.WriteAllText(Path.Combine(dir, "pen.txt"),
                "id=0x" + serial.ToString("X") + "\nplatform=X/R4.2/Dickens\nbrand=Calbelia\nbattery=70\nmemory-total=1000\n" + extra);
            File.WriteAllText(Path.Combine(dir, "pages", "7.1.2.3.txt"),
                "category=evmetix::notepad\npad=Test pad\nstroke 2026-01-02T10:00:00Z 10,10 20,20 30,25\nstroke 2026-01-02T10:00:05Z 50,50 60,70\n");
            // This is the string form of the id, as PenManager.GetPen expects it.
            return new Evmetix.PenId(serial).ToString();
        }

        public void Dock(string name, bool docked)
        {
            string file = Path.Combine(Pens, name, "docked");
            // Docking is signalled only by whether the empty file exists. File.Delete does not
            // throw when the file is already gone.
            if (docked) File.WriteAllText(file, "");
            else File.Delete(file);
        }

        public IPen WaitForPen(string id)
        {
            // Up to 100 tries at 200 ms each, about 20 seconds in total.
            for (int i = 0; i < 100; i++)
            {
                IPen pen = Engine.PenManager.GetPen(id);
                // GetPen can return null until the engine knows the pen. A pen is returned only
                // once it is docked and is either locked or reporting battery info.
                if (pen != null && pen.IsDocked && (pen.IsLocked || pen.BatteryInfoAvailable)) return pen;
                Thread.Sleep(200);
            }
            throw new TimeoutException("pen " + id + " did not dock");
        }

        public void Dispose()
        {
            // EndEngines exits the synchronizer and the engine, then waits for their host
            // processes and kills any still running after 15 s. Failures while killing LPhal or
            // deleting the folder are ignored because the process or files may already be gone.
            DownloadEngineFixture.EndEngines(Engine);
            try { m_phal.Kill(); } catch (Exception) { }
            try { Directory.Delete(Pens, true); } catch (IOException) { }
        }
    }

    public class DeviceEngineTests : IClassFixture<DeviceEngineFixture>
    {
        private readonly DeviceEngineFixture m_fixture;

        public DeviceEngineTests(DeviceEngineFixture fixture)
        {
            m_fixture = fixture;
        }

        /// <summary>
        /// The handler sets the event for any args, but it records a pen id only for PenArgs. The
        /// list is locked because events arrive on remoting threads while the test reads it under
        /// the same lock.
        /// </summary>
        private static EventHandler Signal(ManualResetEvent done, ArrayList seen)
        {
            return delegate(object sender, EventArgs args)
            {
                PenArgs penArgs = args as PenArgs;
                if (penArgs != null) lock (seen) seen.Add((string)penArgs.PenHeader.Id);
                done.Set();
            };
        }

        /// <summary>
        /// Sets a property of a control of a window in the engine's process on that window's thread, as
        /// the user's typing does: set through the proxy it would run on a remoting thread of the engine.
        /// </summary>
        internal static void Set<T>(Control control, string property, T value)
        {
            // CreateDelegate binds the "set_" accessor to the control, and Control.Invoke runs it
            // on the thread that owns the control. T must match the property's type exactly, or
            // CreateDelegate throws.
            control.Invoke(Delegate.CreateDelegate(typeof(Action<T>), control, "set_" + property), value);
        }

        [Fact]
        public void DockedPenShowsItsStateAndTakesOwnerAndClock()
        {
            string id = m_fixture.MakePen("dock", 0x1234567ABC, "");
            ManualResetEvent docked = new ManualResetEvent(false), undocked = new ManualResetEvent(false);
            ArrayList seen = new ArrayList();
            EventReceiver receiver = EventReceiver.Get(m_fixture.Engine);
            // Both handlers are subscribed before docking, so neither event can be raised before
            // anyone is listening.
            receiver.AddEvent((int)EngineEvent.PenDocked, Signal(docked, seen), true);
            receiver.AddEvent((int)EngineEvent.PenUndocked, Signal(undocked, seen), true);

            m_fixture.Dock("dock", true);
            Assert.True(docked.WaitOne(20000), "no PenDocked event");
            IPen pen = m_fixture.WaitForPen(id);
            // 70 comes from "battery=70" in pen.txt, and 2 from the two stroke lines in the page
            // file that MakePen writes.
            Assert.Equal(70, pen.RemainingBatteryCapacity);
            Assert.Equal(2, pen.UsedStrokeMemory);

            pen.OwnerInfo = "Ada Lovelace";
            Assert.Equal("Ada Lovelace", pen.OwnerInfo);
            // The clock is set two hours behind, so a clock still reading the current time would
            // fail. The check allows 5 seconds either way.
            DateTime clock = DateTime.UtcNow.AddHours(-2);
            pen.UtcClock = clock;
            Assert.InRange((pen.UtcClock - clock).TotalSeconds, -5, 5);

            m_fixture.Dock("dock", false);
            Assert.True(undocked.WaitOne(20000), "no PenUndocked event");
            lock (seen) Assert.True(seen.Contains(id), "the events name another pen");
        }

        [Fact]
        public void SynchronizationRunsToNotifySubscribers()
        {
            string id = m_fixture.MakePen("sync", 0x2345678BCD, "");
            ManualResetEvent notified = new ManualResetEvent(false), completed = new ManualResetEvent(false);
            string category = null;
            SynchCompletionStatus status = SynchCompletionStatus.Error;
            // The subscription happens before Synchronize is called. Handlers for that
            // synchronization's own events are added inside this handler, and synchronizations of
            // other pens are skipped by comparing ids.
            EventReceiver.Get(m_fixture.Engine.Synchronizer).AddEvent((int)SynchronizerEvent.NewSynchronization, delegate(object sender, EventArgs args)
            {
                ISynchronization synchronization = ((NewSynchronizationArgs)args).Synchronization;
                if (synchronization.Synchronizee.Id != id) return;
                EventReceiver receiver = EventReceiver.Get(synchronization);
                receiver.AddEvent((int)SynchronizationEvent.NotifyDataApplication, delegate(object s, EventArgs a)
                {
                    category = ((NotifyDataApplicationArgs)a).Category;
                    notified.Set();
                }, true);
                receiver.AddEvent((int)SynchronizationEvent.Completed, delegate(object s, EventArgs a)
                {
                    status = ((SynchCompletionStatusArgs)a).Status;
                    completed.Set();
                }, true);
            }, true);

            m_fixture.Dock("sync", true);
            IPen pen = m_fixture.WaitForPen(id);
            pen.Synchronize();
            Assert.True(notified.WaitOne(30000), "the data application was not notified");
            // This is the category line of the page file that MakePen writes.
            Assert.Equal("evmetix::notepad", category);
            Assert.True(completed.WaitOne(30000), "the synchronization did not complete");
            Assert.Equal(SynchCompletionStatus.Success, status);
            // The local copy of the pen's pages is what the download engine reads.
            Assert.True(File.Exists(Path.Combine(m_fixture.Pens, "sync", "local", "7.1.2.3.txt")));
            m_fixture.Dock("sync", false);
        }

        [Fact]
        public void PasswordDialogRefusesAWrongPassword()
        {
            // The extra password line makes the pen start locked.
            string id = m_fixture.MakePen("locked", 0x3456789CDE, "password=secret6\n");
            m_fixture.Dock("locked", true);
            IPen pen = m_fixture.WaitForPen(id);
            Assert.True(pen.IsLocked);

            Form dialog = pen.PasswordDialog.Show(new object[] { pen, PasswordMode.Unlock });
            // Gives the dialog time to appear, so that ActiveControl is its password box.
            Thread.Sleep(1000);
            TextBox password = (TextBox)dialog.ActiveControl;
            // PerformClick is run through dialog.Invoke so that the click happens on the dialog's
            // own thread.
            MethodInvoker ok = new MethodInvoker(dialog.AcceptButton.PerformClick);
            Set(password, "Text", "wrongpass");
            dialog.Invoke(ok);
            Thread.Sleep(500);
            // A wrong password must leave the pen locked and the dialog still open.
            Assert.True(pen.IsLocked);
            Assert.True(dialog.Visible);

            Set(password, "Text", "secret6");
            dialog.Invoke(ok);
            Thread.Sleep(500);
            Assert.False(pen.IsLocked);
            m_fixture.Dock("locked", false);
        }

        [Fact]
        public void TransactionLogOpens()
        {
            string id = m_fixture.MakePen("log", 0x456789ABCD, "");
            m_fixture.Dock("log", true);
            IPen pen = m_fixture.WaitForPen(id);
            PenServices.ShowTransactionLog(pen);
            // The log is open: showing it again hands back the same window.
            Form log = pen.TransactionLog.Show(new object[] { pen });
            Assert.True(log.Visible);
            // Closed before undocking so the window does not outlive the test.
            pen.TransactionLog.Close();
            m_fixture.Dock("log", false);
        }

        [Fact]
        public void AnR3PensOutboxItemsAreListedInItsTransactionLog()
        {
            // This second platform line makes the pen an R3 pen, which is checked through
            // HasNetworkServiceSupport.
            string id = m_fixture.MakePen("r3log", 0x56789ABCD1, "platform=X/R3/Shakespeare\n");
            string outbox = Path.Combine(m_fixture.Pens, "r3log", "outbox");
            Directory.CreateDirectory(outbox);
            File.WriteAllText(Path.Combine(outbox, "mail.txt"), "time=2026-01-02T10:05:00Z\nservice=Send mail\nnetwork=1\n");
            // The order item's time is earlier than the mail item's, so "Order form" is expected
            // first in the outbox.
            File.WriteAllText(Path.Combine(outbox, "order.txt"), "time=2026-01-02T10:00:00.250Z\nservice=Order form\npage=7.1.2.3\n");
            m_fixture.Dock("r3log", true);
            IPen pen = m_fixture.WaitForPen(id);
            Assert.True(pen.HasNetworkServiceSupport);
            // Polls up to about 20 s until the two outbox items and the one page are all listed.
            for (int i = 0; i < 100 && pen.Transactions.Length < 3; i++) Thread.Sleep(200);
            // The outbox items, oldest first, then the page.
            Assert.Equal(new[] { "Order form", "Send mail" }, Array.ConvertAll(pen.Outbox.Items, t => t.Name));
            Assert.Equal(3, pen.Transactions.Length);
            Form log = pen.TransactionLog.Show(new object[] { pen });
            // FindRemote looks up the log window's control by name, and the count label must read
            // three items.
            Assert.Equal("3 items", PenSettingsTests.FindRemote(log, "labelNbTransactions").Text);
            pen.TransactionLog.Close();
            m_fixture.Dock("r3log", false);
        }

        [Fact]
        public void DeletingStrokesWaitsForTheDataLockWithoutHoldingTheItems()
        {
            // DataReady takes a list's data lock (the list itself), then its items' lock: deleting strokes
            // meanwhile must not hold the items' lock while it waits for the data lock.
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            // PageList is internal, so it is reached by name and built through its constructor
            // with a single null argument.
            Type type = typeof(Calbelia.Pen.Device.Server.Installer).Assembly.GetType("Calbelia.Pen.Device.Server.PageList");
            object list = Activator.CreateInstance(type, any, null, new object[] { null }, null);
            // SyncRoot is the items' lock, while the list object itself is the data lock.
            object items = type.GetProperty("SyncRoot", any).GetValue(list, null);
            System.Reflection.MethodInfo delete = type.GetMethod("PreDeleteStrokes", any);
            Thread deleting = new Thread(() => delete.Invoke(list, null));
            bool itemsFree;
            // The test holds the data lock, lets the deleting thread start and block on it (for up
            // to 500 × 10 ms), and then tries the items' lock without waiting. If the deleting
            // thread had taken the items' lock before blocking, TryEnter would fail. Once the data
            // lock is released, the thread can finish and be joined.
            lock (list)
            {
                deleting.Start();
                for (int i = 0; i < 500 && (deleting.ThreadState & System.Threading.ThreadState.WaitSleepJoin) == 0; i++) Thread.Sleep(10);
                itemsFree = Monitor.TryEnter(items);
                if (itemsFree) Monitor.Exit(items);
            }
            deleting.Join();
            Assert.True(itemsFree);
        }

        /// <summary>A driver-stack pen whose status reads take half a second.</summary>
        private class SlowLplsPen : System.Runtime.Remoting.Proxies.RealProxy
        {
            /// <summary>
            /// Proxying the interface lets the transparent proxy stand in for a pen object.
            /// </summary>
            public SlowLplsPen() : base(typeof(Calbelia.Pen.Lpls.DockingEngine.IPen)) { }

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                // Every method not matched below returns "P", including get_Id.
                object value = "P";
                if (call.MethodName == "GetBatteryStatus") value = new Calbelia.Pen.Lpls30.DockingEngine.BatteryStatus(new Evmetix.Lpls30.DockingEngine.SimBatteryStatus(70));
                // The third argument, 2, is the StrokesUsed value that the test expects back.
                if (call.MethodName == "GetMemoryStatus") value = new Calbelia.Pen.Lpls30.DockingEngine.MemoryStatus(new Evmetix.Lpls30.DockingEngine.SimMemoryStatus(1, 10, 2, 20));
                // Every call except get_Id takes 500 ms, so a ReadStatus made right after Start
                // overlaps the first poll.
                if (call.MethodName != "get_Id") Thread.Sleep(500);
                return new System.Runtime.Remoting.Messaging.ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void PenStatusReadWhileTheFirstPollRunsIsReturned()
        {
            // ReadStatus is called right after Start, while that first slow poll is still running.
            // It must return the polled values (70, 2) within 10 s instead of hanging.
            var pen = (Calbelia.Pen.Lpls.DockingEngine.IPen)new SlowLplsPen().GetTransparentProxy();
            var battery = new Calbelia.Pen.Lpls.DockingEngine.BatteryMonitor(new Calbelia.Threading.ActivationQueue(), pen);
            var memory = new Calbelia.Pen.Lpls.DockingEngine.MemoryMonitor(new Calbelia.Threading.ActivationQueue(), pen);
            var read = System.Threading.Tasks.Task.Run(() =>
            {
                battery.Start();
                int capacity = battery.ReadStatus().RemainingCapacity;
                memory.Start();
                return Tuple.Create(capacity, memory.ReadStatus().StrokesUsed);
            });
            Assert.True(read.Wait(10000), "the status read hangs");
            Assert.Equal(Tuple.Create(70, 2), read.Result);
        }

        [Fact]
        public void LplsUninstallGoesOnPastADriverServerThatDoesNotQuit()
        {
            // A running program registered as the pen manager's server: a quit message does not end it.
            string key = @"CLSID\{" + System.Runtime.InteropServices.Marshal.GenerateGuidForType(typeof(Evmetix.Lpls30.DockingEngine.PenManagerClass)).ToString().ToUpper() + "}";
            using (Microsoft.Win32.RegistryKey server = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(key + @"\LocalServer32"))
                server.SetValue("", "/usr/bin/sleep");
            // This process keeps running for 60 s and does not answer a quit message.
            Process hung = Process.Start("/usr/bin/sleep", "60");
            try
            {
                // Uninstall runs on a task so the test can give up after 30 s instead of blocking.
                var uninstall = System.Threading.Tasks.Task.Run(() => new Calbelia.Pen.Lpls.Installer().Uninstall(new Hashtable()));
                Assert.True(uninstall.Wait(30000), "the uninstall waits for the server for ever");
            }
            finally
            {
                // Kills the process and removes the key even if the assertion failed, so later
                // tests do not see the registration. Passing false makes DeleteSubKeyTree not
                // throw when the key is missing.
                hung.Kill();
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(key, false);
            }
        }
    }
}
