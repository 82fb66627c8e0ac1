/*
 * Runs the pen settings program against simulated pens from a shared DeviceEngineFixture: each
 * test makes a pen from a name, serial and settings text, docks it, opens the program's main form
 * on its own STA thread and message loop, works its controls, and checks what reached the pen or
 * the engine. Changes to the form go through OnUi, which runs them on the form's thread, and
 * results that arrive later are polled with WaitUntil for up to 30 seconds. Each test closes its
 * form and undocks its pen in finally, because Open requires exactly one docked pen. Dialogs that
 * the program opens and waits on are driven from a second thread or reached after BeginInvoke, so
 * the test thread is not held up.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The pen settings program (Pen.Settings, Calbelia.Pen.PenSettings) on a simulated pen docked to the device engine: its main
    /// view, applying an edit to the pen, the password dialog it opens, the Bluetooth passkey and setting
    /// the pen's clock.
    /// </summary>
    public class PenSettingsTests : IClassFixture<DeviceEngineFixture>
    {
        /// <summary>
        /// Supplied once through IClassFixture, so every test in the class shares one device engine
        /// and its pens.
        /// </summary>
        private readonly DeviceEngineFixture m_fixture;

        public PenSettingsTests(DeviceEngineFixture fixture)
        {
            m_fixture = fixture;
        }

        private static bool WaitUntil(Func<bool> done)
        {
            // Polls every 50 ms up to a 30-second deadline, then checks once more, so a condition
            // that becomes true at the last moment still passes.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < deadline) Thread.Sleep(50);
            return done();
        }

        private static void OnUi(Form form, Action action)
        {
            // Invoke runs the action on the form's thread and waits for it; an exception thrown
            // inside, such as a failed Assert, is rethrown to the caller.
            form.Invoke(action);
        }

        /// <summary>
        /// Closes the view and drops its engine subscriptions, as the program's exit does
        /// (EventReceiver's process-exit hook): this runner keeps running after it.
        /// </summary>
        private static void Close(Form form)
        {
            OnUi(form, form.Close);
            Calbelia.Runtime.Remoting.EventReceiver.Close(form);
        }

        private static Control Find(Control parent, string name)
        {
            // Searches nested controls recursively and takes the first match; with no match the
            // indexing throws.
            return parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A control of a window in the engine's process: its Controls collection does not cross
        /// processes, its tab order does.
        /// </summary>
        internal static Control FindRemote(Control form, string name)
        {
            // Walks the tab order forward from the start; a missing name throws an
            // ArgumentException carrying that name.
            for (Control c = form.GetNextControl(null, true); c != null; c = form.GetNextControl(c, true))
                if (c.Name == name) return c;
            throw new ArgumentException(name);
        }

        /// <summary>Opens the program's main view, as PenSettings.Main does, on a docked pen.</summary>
        private Form Open(string name, ulong serial, string extra, out IPen pen)
        {
            // MakePen returns the pen's id, which WaitForPen uses to wait until the engine reports
            // the docked pen.
            string id = m_fixture.MakePen(name, serial, extra);
            m_fixture.Dock(name, true);
            pen = m_fixture.WaitForPen(id);
            // The form selects a docked pen: the pen an earlier test undocked must be gone first.
            Assert.True(WaitUntil(() => m_fixture.Engine.PenManager.DockedPenCount == 1), "an earlier pen is still docked");
            // A locked pen with a password is opened with the password that the password test's
            // settings text gives its pen.
            if (pen.IsLocked && pen.IsPasswordSet) pen.Authenticate("secret6", false);
            // As PenSettings.Main runs it: its own message loop, on an STA thread.
            Form form = null;
            // Signalled from the form's Load event so the test thread knows the program has
            // started.
            ManualResetEvent loaded = new ManualResetEvent(false);
            Thread ui = new Thread(delegate()
            {
                form = new Calbelia.Pen.PenSettings.PenSettings();
                form.Load += delegate { loaded.Set(); };
                Application.Run(form);
            });
            // WinForms needs an STA thread; a background thread does not keep the process alive if
            // a form is left open.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(loaded.WaitOne(30000), "the program did not start");
            Control owner = Find(form, "m_labelOwner");
            // A non-empty owner label and an enabled owner box together show that the pen's data
            // has been read into the form.
            Assert.True(WaitUntil(() => owner.Text.Length > 0 && Find(form, "m_textBoxOwnerInfo").Enabled), "the pen was not loaded");
            return form;
        }

        [Fact]
        public void MainViewShowsTheDockedPen()
        {
            IPen pen;
            Form form = Open("view", 0x56789ABCDE, "password-hint=Ada Lovelace\n", out pen);
            try
            {
                Assert.Contains(pen.Id, Find(form, "m_comboBoxPenIds").Text);
                // The owner label shows the password-hint value from the pen's settings text.
                Assert.Equal("Ada Lovelace", Find(form, "m_labelOwner").Text);
                Control battery = Find(form, "m_labelBatteryInfo");
                // The battery level arrives after loading, so it is polled for.
                Assert.True(WaitUntil(() => battery.Text.Contains("70")), "battery: " + battery.Text);
            }
            finally
            {
                Close(form);
                m_fixture.Dock("view", false);
            }
        }

        [Fact]
        public void ApplyWritesTheOwnerAndDeliveryAddressToThePen()
        {
            IPen pen;
            Form form = Open("apply", 0x6789ABCDEF, "password-hint=Ada Lovelace\n", out pen);
            try
            {
                Button apply = (Button)Find(form, "m_buttonApply");
                // The edits and the click share one Invoke, so Apply must already be enabled by
                // the edits alone.
                OnUi(form, delegate
                {
                    Find(form, "m_textBoxOwnerInfo").Text = "Grace Hopper";
                    Find(Find(form, "m_deliveryAddressControl"), "m_textBoxStreetLine1").Text = "1 Navy Road";
                    Assert.True(apply.Enabled);
                    apply.PerformClick();
                });
                // Read right after Invoke returns: Apply has written the owner and address to the
                // pen by the time the click completes.
                Assert.Equal("Grace Hopper", pen.OwnerInfo);
                Assert.Equal("1 Navy Road", pen.UserData.DeliveryAddress.Street);
                // Apply turns itself off only later, hence the wait.
                Assert.True(WaitUntil(() => !apply.Enabled), "Apply stays enabled after the data went to the pen");
            }
            finally
            {
                Close(form);
                m_fixture.Dock("apply", false);
            }
        }

        [Fact]
        public void AWatchingFolderPickedAloneIsSavedOnApply()
        {
            // PGC support is a profile entry the engine reads: turned on before the program starts.
            Calbelia.Profile.SingleSectionProfile pgc = new Calbelia.Profile.SingleSectionProfile(Calbelia.Profile.ProfileRepository.CurrentProduct, @"Device\Pgc");
            pgc.SetValue("HasPgcSupport", true);
            IPen pen;
            Form form = null;
            try
            {
                form = Open("pgc", 0xEF12345678, "password-hint=Ada\n", out pen);
                Control folder = Find(form, "m_textBoxWatchingFolder");
                Button apply = (Button)Find(form, "m_buttonApply");
                // The folder box starts out showing the engine's current watching folder.
                Assert.Equal(m_fixture.Engine.PgcFolder, folder.Text);
                string picked = System.IO.Path.Combine(m_fixture.Pens, "pgc");
                // As the browse button does: the folder box takes the folder picked.
                OnUi(form, delegate
                {
                    folder.Text = picked;
                    apply.PerformClick();
                });
                // Apply alone passes the edited folder to the engine.
                Assert.Equal(picked, m_fixture.Engine.PgcFolder);
            }
            finally
            {
                if (form != null) Close(form);
                m_fixture.Dock("pgc", false);
                // Removes the profile section so later tests run without PGC support.
                pgc.RemoveSection();
            }
        }

        [Fact]
        public void ChangingThePasswordWithAWrongOldPasswordIsRefused()
        {
            IPen pen;
            Form form = Open("password", 0x789ABCDEF1, "password=secret6\npassword-hint=Ada\n", out pen);
            try
            {
                // A download first: it turns the Password tab's buttons off, and its end brings them back.
                Button set = (Button)Find(form, "m_buttonSetPassword");
                // The engine keeps its pens: one run before on this machine may have downloaded this pen already,
                // so its end shows as a new download time.
                Control time = Find(form, "m_labelDownloadTime");
                DateTime last = pen.LastSynchronizationTime;
                pen.Synchronize();
                // The download is done once the pen's synchronization time differs from the value
                // read before it.
                Assert.True(WaitUntil(() => pen.LastSynchronizationTime != last), "the download did not end");
                // The label shows the new time in the local short-time format ("t").
                Assert.True(WaitUntil(() => time.Text.EndsWith(pen.LastSynchronizationTime.ToLocalTime().ToString("t"))), "time: " + time.Text);
                Assert.True(WaitUntil(() => set.Enabled), "Set password stays disabled after a download");
                bool refused = false;
                Exception failure = null;
                // Stands in for the user: it waits for the engine's password dialog, types a wrong
                // current password and a matching new one, and presses OK.
                Thread user = new Thread(delegate()
                {
                    try
                    {
                        Form dialog = null;
                        // Polls up to 150 times at 200 ms (30 seconds) for the dialog to appear
                        // and become visible.
                        for (int i = 0; i < 150 && (dialog == null || !dialog.Visible); i++)
                        {
                            Thread.Sleep(200);
                            dialog = pen.PasswordDialog.Form;
                        }
                        // The dialog belongs to the engine's process, so its boxes are found
                        // through the tab order.
                        FindRemote(dialog, "m_textBoxCurrentPassword").Text = "wrongpass";
                        FindRemote(dialog, "m_textBoxNewPassword").Text = "newpass7";
                        FindRemote(dialog, "m_textBoxConfirmPassword").Text = "newpass7";
                        dialog.AcceptButton.PerformClick();
                        Thread.Sleep(500);
                        // Refused means that 500 ms after OK the dialog is still open and the old
                        // password still works.
                        refused = dialog.Visible && pen.IsPasswordValid("secret6");
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    finally
                    {
                        // Closed on its own thread, whatever failed: the program waits for it.
                        pen.PasswordDialog.Close();
                    }
                });
                user.Start();
                // The Password tab's button: the dialog runs in the engine while the program waits.
                TabControl tabs = (TabControl)Find(form, "m_tabControlConfig");
                // The button sits in a container on the tab page, so its parent's parent is the
                // page to select first.
                OnUi(form, delegate { tabs.SelectedTab = (TabPage)set.Parent.Parent; });
                // BeginInvoke leaves the test thread free while the click waits on the dialog; the
                // 40-second join covers the helper thread's 30-second poll plus its work.
                form.BeginInvoke(new Action(set.PerformClick));
                Assert.True(user.Join(40000), "the password dialog did not open");
                Assert.Null(failure);
                Assert.True(refused, "a wrong old password was accepted");
                Assert.True(pen.IsPasswordValid("secret6"));
            }
            finally
            {
                Close(form);
                m_fixture.Dock("password", false);
            }
        }

        [Fact]
        public void ThePasskeyChangesTwiceInARowAndAnEmptyOneIsRefused()
        {
            IPen pen;
            Form form = Open("passkey", 0xBCDEF12345, "password-hint=Ada\n", out pen);
            try
            {
                TabControl tabs = (TabControl)Find(form, "m_tabControlConfig");
                Button change = (Button)Find(form, "m_buttonChangePassKey");
                OnUi(form, delegate { tabs.SelectedTab = (TabPage)change.Parent.Parent; });
                // Two changes in a row check that the dialog opens and applies again after a first
                // change.
                foreach (string passkey in new[] { "1234", "5678" })
                {
                    // Posted rather than invoked because the click opens the passkey dialog and
                    // waits on it.
                    form.BeginInvoke(new Action(change.PerformClick));
                    Form dialog = null;
                    Assert.True(WaitUntil(() => (dialog = Application.OpenForms.OfType<Calbelia.Pen.PenSettings.BtChangePassKeyDialog>().FirstOrDefault(d => d.Visible)) != null), "the passkey dialog did not open");
                    Control box = Find(dialog, "m_textBoxNewPassKey");
                    Button ok = (Button)dialog.AcceptButton;
                    // The key has the focus; going to OK validates it: an empty key is refused and the focus stays.
                    Assert.True(WaitUntil(() => box.Focused), "the passkey box has no focus");
                    OnUi(dialog, delegate { ok.Focus(); });
                    // The focus staying in the box after moving to OK shows that validation
                    // refused the empty key and kept the dialog open.
                    Assert.True(box.Focused && dialog.Visible, "an empty passkey was accepted");
                    // Text, focus and click go in one call so the key is validated and accepted
                    // before OK runs.
                    OnUi(dialog, delegate { box.Text = passkey; ok.Focus(); ok.PerformClick(); });
                    Assert.True(WaitUntil(() => pen.BtPinCode == passkey), "passkey: " + pen.BtPinCode);
                }
                // A new passkey leaves the pen's written pages on it.
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(m_fixture.Pens, "passkey", "pages", "7.1.2.3.txt")), "the passkey change erased the pen's pages");
            }
            finally
            {
                Close(form);
                m_fixture.Dock("passkey", false);
            }
        }

        [Fact]
        public void SetClockWritesTheComputersTimeToThePen()
        {
            IPen pen;
            Form form = Open("clock", 0x89ABCDEF12, "password-hint=Ada\n", out pen);
            try
            {
                // Puts the pen's clock two hours behind so that a successful set is unmistakable.
                pen.UtcClock = DateTime.UtcNow.AddHours(-2);
                TabControl tabs = (TabControl)Find(form, "m_tabControlConfig");
                Button set = (Button)Find(form, "m_buttonSetClock");
                OnUi(form, delegate
                {
                    tabs.SelectedTab = (TabPage)set.Parent.Parent;
                    set.PerformClick();
                });
                // Allows 5 seconds either way for the time the set takes.
                Assert.InRange((pen.UtcClock - DateTime.UtcNow).TotalSeconds, -5, 5);
            }
            finally
            {
                Close(form);
                m_fixture.Dock("clock", false);
            }
        }

        [Fact]
        public void AnR3PensEnterpriseServiceSettingsAreShownAndAppliedToThePen()
        {
            IPen pen;
            // The settings text gives the pen an owner time zone of 60 minutes, which the form
            // shows as "(UTC+01:00)".
            Form form = Open("r3", 0xCDEF123456, "platform=X/R3/Shakespeare\npassword-hint=Ada\nowner-timezone=60\n", out pen);
            try
            {
                TabControl tabs = (TabControl)Find(form, "m_tabControlConfig");
                Control service = Find(form, "m_eServiceControl");
                ComboBox zone = (ComboBox)Find(service, "m_comboBoxTimeZone");
                Button apply = (Button)Find(form, "m_buttonApply");
                // The service control's tab page is present among the configuration tabs for this
                // pen.
                Assert.Contains((TabPage)service.Parent, tabs.TabPages.Cast<TabPage>());
                Assert.True(WaitUntil(() => zone.Enabled && zone.Text == "(UTC+01:00)"), "time zone: " + zone.Text);
                OnUi(form, delegate
                {
                    tabs.SelectedTab = (TabPage)service.Parent;
                    zone.SelectedIndex = zone.Items.IndexOf("(UTC+02:00)");
                    apply.PerformClick();
                });
                // Picking "(UTC+02:00)" and applying stores 120 minutes on the pen.
                Assert.Equal(120, pen.UserData.Timezone);
            }
            finally
            {
                Close(form);
                m_fixture.Dock("r3", false);
            }
        }

        [Fact]
        public void AnR3PensTimeZoneNotInTheListIsNotAppliedAsUtc()
        {
            IPen pen;
            // An owner time zone of 45 minutes matches no entry in the list, and the language code
            // fr shows as "French".
            Form form = Open("r3zone", 0xDEF1234567, "platform=X/R3/Shakespeare\npassword-hint=Ada\nowner-timezone=45\nowner-language=fr\n", out pen);
            try
            {
                Control service = Find(form, "m_eServiceControl");
                ComboBox zone = (ComboBox)Find(service, "m_comboBoxTimeZone");
                ComboBox language = (ComboBox)Find(service, "m_comboBoxLanguage");
                Assert.True(WaitUntil(() => zone.Enabled && language.Text == "French"), "language: " + language.Text);
                // With no matching entry, no time zone is selected.
                Assert.Equal(-1, zone.SelectedIndex);
                // Another field changed, so Apply writes the pen's data, its time zone (none shown) included.
                OnUi(form, delegate
                {
                    language.SelectedIndex = language.Items.IndexOf("German");
                    ((Button)Find(form, "m_buttonApply")).PerformClick();
                });
                // Choosing "German" stores the code "de".
                Assert.Equal("de", pen.UserData.FeedbackLanguage);
                // Applying with no time zone selected does not write 0 (UTC) in place of the pen's
                // own value.
                Assert.NotEqual(0, pen.UserData.Timezone);
            }
            finally
            {
                Close(form);
                m_fixture.Dock("r3zone", false);
            }
        }
    }
}
