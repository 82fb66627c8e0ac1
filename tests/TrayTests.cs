/*
 * Tests the tray program's main form and messenger window without a pen, and then with a simulated
 * pen on the device engine. FakePen and FakeEngine are RealProxy objects: FakePen answers each
 * IPen member from a name-to-value dictionary, and FakeEngine returns null for every call.
 * Reflection helpers read the forms' private fields and call their private handlers directly.
 * PumpUntil runs the message loop until a condition holds, so WinForms timers and balloons can
 * act. TrayDeviceEngineTests uses DeviceEngineFixture to dock and undock simulated pens and to
 * start a download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Pen.TrayIcon;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The tray program (Pen.TrayIcon, Calbelia.Pen.TrayIcon): its hidden main form, the pens' balloons and icon, and the
    /// messenger window, with the pen standing in a proxy that answers the properties it is given.
    /// </summary>
    public class TrayTests
    {
        private class FakePen : RealProxy
        {
            /// <summary>
            /// Keys are property names without "get_", e.g. "IsDocked"; a test may change a value
            /// between calls.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public FakePen() : base(typeof(IPen)) { }

            public IPen Pen { get { return (IPen)GetTransparentProxy(); } }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                MethodInfo method = (MethodInfo)call.MethodBase;
                // A property getter "get_IsDocked" is looked up as "IsDocked"; other methods are
                // looked up by their own name.
                string name = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name;
                object value;
                // A missing entry gives the default of a value-type return, such as false or 0,
                // and null otherwise, including for void.
                if (!Values.TryGetValue(name, out value) && method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                    value = Activator.CreateInstance(method.ReturnType);
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Runs once per test run; TrayDeviceEngineTests forces it as well.
        /// </summary>
        static TrayTests()
        {
            // As MainApp does before it runs the main form.
            Calbelia.Pen.TrayIcon.Resources.Manager.Add(typeof(MainForm).Assembly, true);
        }

        internal static object Field(object target, string name)
        {
            // Only instance non-public fields found on the object's runtime type; an unknown name
            // makes GetField return null, so GetValue throws NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        internal static void Invoke(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static FakePen DockedPen()
        {
            FakePen pen = new FakePen();
            pen.Values["Id"] = "P1";
            pen.Values["FriendlyName"] = "Pen 1";
            pen.Values["IsDocked"] = true;
            pen.Values["IsUnlocked"] = true;
            pen.Values["DataReady"] = true;
            pen.Values["HasRecentData"] = true;
            return pen;
        }

        internal static bool PumpUntil(Func<bool> done, int seconds = 10)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            // Pumps pending messages every 20 ms, so timers and queued calls run on this thread;
            // the final check makes a condition met right at the deadline still count.
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        private static bool BalloonShown()
        {
            // A balloon is found by its type name among open forms and must be visible.
            foreach (Form form in Application.OpenForms)
                if (form.GetType().Name == "BalloonWindow" && form.Visible)
                    return true;
            return false;
        }

        [Fact]
        public void MainFormWithoutEngineThenDockedAndUndockedPen()
        {
            using (MainForm form = new MainForm())
            {
                Calbelia.UI.NotifyIcon notifyIcon = (Calbelia.UI.NotifyIcon)Field(form, "notifyIcon");
                // No device engine: the tray waits for one and says so.
                Assert.Equal("Pen: the pen engine is not running", notifyIcon.Text);

                // The engine is there and docks a pen: the event reaches the handler the form
                // subscribed to the pen's Docked event.
                form.GetType().GetField("m_engine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new FakeEngine().Engine);
                FakePen pen = DockedPen();
                Invoke(form, "OnPenDocked", pen.Pen, EventArgs.Empty);
                Assert.Equal("Pen 1: docked", notifyIcon.Text);
                Assert.True(PumpUntil(BalloonShown), "the docked pen's balloon shows");

                // The next IsDocked read through the proxy returns false.
                pen.Values["IsDocked"] = false;
                Invoke(form, "OnPenUndocked", pen.Pen, EventArgs.Empty);
                Assert.Equal("Pen: no pen docked", notifyIcon.Text);
                form.Close();
            }
        }

        private class FakeEngine : RealProxy
        {
            public FakeEngine() : base(typeof(IEngine)) { }
            public IEngine Engine { get { return (IEngine)GetTransparentProxy(); } }
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void MessengerWindowListsADownload()
        {
            using (Form owner = new Form())
            using (MessengerWindow messenger = new MessengerWindow())
            {
                messenger.Owner = owner;
                // The pen's FriendlyName and the destinations, joined by ", ", end up in the
                // label.
                messenger.PopUp(DockedPen().Pen, new ArrayList(new string[] { "Organizer", "Mail" }));

                Label label = (Label)Field(messenger, "labelDownload");
                Assert.Equal("The pages of Pen 1 were downloaded to: Organizer, Mail.", label.Text);
                // PopUp leaves the window in the appearing state; only pumping lets its timer move
                // it to visible.
                Assert.Equal(MessengerWindow.TaskbarStates.appearing, messenger.TaskbarState);
                Assert.True(PumpUntil(() => messenger.TaskbarState == MessengerWindow.TaskbarStates.visible), "the window slides in");
            }
        }

        [Fact]
        public void MessengerWindowSlidesInUnderTheTraysMessageLoop()
        {
            // As MainApp runs the tray: Application.Run with the hidden main form, whose loop ticks
            // the window's WinForms timer.
            MainForm form = new MainForm();
            MessengerWindow messenger = null;
            EventHandler idle = null;
            // Checked on every idle of the loop; once the messenger is visible, the handler
            // removes itself and closes the form, which ends Application.Run.
            idle = delegate
            {
                messenger = (MessengerWindow)Field(form, "m_messenger");
                if (messenger != null && messenger.TaskbarState == MessengerWindow.TaskbarStates.visible)
                {
                    Application.Idle -= idle;
                    form.Close();
                }
            };
            // Queued to the form, so the popup runs inside the message loop started below.
            form.BeginInvoke(new MethodInvoker(() => Invoke(form, "PopUpMessenger", DockedPen().Pen, new ArrayList(new string[] { "Organizer" }))));
            // If the window never becomes visible, this timer closes the form after 15 seconds;
            // its exception is swallowed if the form is already gone, and the assertion then
            // fails.
            using (new System.Threading.Timer(_ => { try { form.BeginInvoke(new MethodInvoker(form.Close)); } catch (Exception) { } }, null, 15000, Timeout.Infinite))
            {
                Application.Idle += idle;
                Application.Run(form);
                // Also removed here for the case where the timer closed the form.
                Application.Idle -= idle;
            }
            Assert.Equal(MessengerWindow.TaskbarStates.visible, messenger.TaskbarState);
        }
    }

    /// <summary>
    /// The tray on the device engine with a simulated pen (DeviceEngineFixture).
    /// </summary>
    public class TrayDeviceEngineTests : IClassFixture<DeviceEngineFixture>
    {
        private readonly DeviceEngineFixture m_fixture;

        public TrayDeviceEngineTests(DeviceEngineFixture fixture)
        {
            // One fixture, with its device engine and pens, is shared by all tests of this class.
            m_fixture = fixture;
            // TrayTests adds the tray's resources once, as MainApp does.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TrayTests).TypeHandle);
        }

        private MainForm DockedTray(string pen, string id, out string name)
        {
            MainForm form = new MainForm();
            Calbelia.UI.NotifyIcon notifyIcon = (Calbelia.UI.NotifyIcon)TrayTests.Field(form, "notifyIcon");
            // The tray first has to find the engine with no pen docked; the actual text is shown
            // on failure.
            Assert.True(TrayTests.PumpUntil(() => notifyIcon.Text == "Pen: no pen docked", 30), notifyIcon.Text);
            m_fixture.Dock(pen, true);
            // The pen's friendly name, read through ISynchronizable, is what the tray shows, as
            // "<name>: docked".
            string docked = name = ((ISynchronizable)m_fixture.WaitForPen(id)).FriendlyName;
            Assert.True(TrayTests.PumpUntil(() => notifyIcon.Text == docked + ": docked", 30), notifyIcon.Text);
            return form;
        }

        [Fact]
        public void DockAndUndockChangeTheIconAndTheMenuOpensThePenWindow()
        {
            // MakePen returns the id under which the engine reports the pen.
            string id = m_fixture.MakePen("tray", 0x9ABCDEF123, ""), name;
            using (MainForm form = DockedTray("tray", id, out name))
            {
                ContextMenu menu = (ContextMenu)TrayTests.Field(form, "contextMenu");
                // Calling the popup handler fills the menu; clicking the item named after the pen
                // opens its window.
                TrayTests.Invoke(form, "contextMenu_Popup", menu, EventArgs.Empty);
                foreach (MenuItem item in menu.MenuItems)
                    if (item.Text == name) item.PerformClick();
                // Pen windows are kept by pen id.
                PenForm penForm = (PenForm)((Hashtable)TrayTests.Field(form, "m_penForms"))[id];
                Assert.True(penForm.Visible && penForm.Text == name, "the pen's status window");

                m_fixture.Dock("tray", false);
                Calbelia.UI.NotifyIcon notifyIcon = (Calbelia.UI.NotifyIcon)TrayTests.Field(form, "notifyIcon");
                Assert.True(TrayTests.PumpUntil(() => notifyIcon.Text == "Pen: no pen docked", 30), notifyIcon.Text);
                form.Close();
            }
        }

        [Fact]
        public void ADownloadPopsUpTheMessengerWindow()
        {
            string id = m_fixture.MakePen("traysync", 0xABCDEF1234, ""), name;
            using (MainForm form = DockedTray("traysync", id, out name))
            {
                // Synchronizing the docked pen makes the form create its messenger window.
                m_fixture.WaitForPen(id).Synchronize();
                Assert.True(TrayTests.PumpUntil(() => TrayTests.Field(form, "m_messenger") != null, 30), "no messenger window");
                Label label = (Label)TrayTests.Field(TrayTests.Field(form, "m_messenger"), "labelDownload");
                // The label names the pen and the place its pages went.
                Assert.Equal("The pages of " + name + " were downloaded to: evmetix::notepad.", label.Text);
                m_fixture.Dock("traysync", false);
                form.Close();
            }
        }
    }
}
