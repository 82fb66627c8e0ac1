using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.SoftwareConfiguration;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;
using Calbelia.UI.Extensions;
using Xunit;
using PenConfiguration = Calbelia.Pen.Configuration;

namespace Calbelia.Tests
{
    /// <summary>Lets the settings engine go once the tests are done.</summary>
    public class SettingsEngineFixture : IDisposable
    {
        public void Dispose()
        {
            // The engine quits (IEngine.Exit); it must be gone before the display it runs on.
            IEngine engine = SoftwareConfigurationEngine.Get();
            if (engine != null)
                try { engine.Exit(); } catch (Exception) { }
            for (int i = 0; i < 100 && engine != null; i++, Thread.Sleep(200))
            {
                ClientSponsor.Release(engine);
                engine = SoftwareConfigurationEngine.Get();
            }
        }
    }

    /// <summary>
    /// The settings engine (Calbelia.Pen.SoftwareConfiguration.Server, started by Client.CreateObject from its installer's registration) and
    /// its Options dialog, shown for a client through RemoteForm (Calbelia.Pen.SoftwareConfiguration IEngine.ConfigurationForm).
    /// </summary>
    public class SettingsEngineTests : IDisposable, IClassFixture<SettingsEngineFixture>
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "calbelia-documents-" + Guid.NewGuid().ToString("N"));
        private readonly int m_oldWidth;
        private readonly string m_oldFolder;

        public SettingsEngineTests()
        {
            Directory.CreateDirectory(m_folder);
            // Registered as the setup does (installutil runs this installer).
            Calbelia.Pen.SoftwareConfiguration.Installer installer = new Calbelia.Pen.SoftwareConfiguration.Installer();
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
            m_oldWidth = PenConfiguration.PageEditor.LineWidth;
            m_oldFolder = PenConfiguration.DocumentsDir;
            // The Organizer's first launch creates it; the dialog refuses a folder that is missing.
            Directory.CreateDirectory(m_oldFolder);
        }

        public void Dispose()
        {
            PenConfiguration.PageEditor.LineWidth = m_oldWidth;
            PenConfiguration.DocumentsDir = m_oldFolder;
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Any control of the server's form (through its proxy), by name, once the form has loaded (a
        /// tab's view is a container of its own).
        /// </summary>
        private static Control Find(Form form, string name)
        {
            for (int i = 0; i < 200; i++, Thread.Sleep(100))
            {
                Control control = Find((Control)form, name);
                if (control != null)
                    return control;
            }
            throw new InvalidOperationException(name + " not found");
        }

        private static Control Find(Control parent, string name)
        {
            for (Control control = parent.GetNextControl(null, true); control != null; control = parent.GetNextControl(control, true))
            {
                if (control.Name == name || control.Text == name)
                    return control;
                Control found = control is ContainerControl ? Find(control, name) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Opens the Options dialog as Tools > Options does (engine started on demand), lets user act on
        /// the shown form, and returns what the dialog returned; the engine is let go afterwards.
        /// </summary>
        private static DialogResult ShowOptions(Action<Form> user)
        {
            IEngine engine = SoftwareConfigurationEngine.Create();
            IRemoteFormLink link = engine.ConfigurationForm;
            DialogResult result = DialogResult.None;
            Thread client = new Thread(delegate() { result = new RemoteForm(null, link).ShowDialog(); });
            client.IsBackground = true;
            client.Start();
            Form form = null;
            for (int i = 0; i < 300 && form == null; i++)
            {
                Thread.Sleep(100);
                form = link.Form;
            }
            Assert.NotNull(form);
            // Loaded: the controller has added its tabs (the last one is Export).
            Find(form, "ExportRulesView");
            user(form);
            Assert.True(client.Join(30000), "the Options dialog did not close");
            ClientSponsor.Release(engine);
            return result;
        }

        private int OtherWidth
        {
            get { return m_oldWidth == 3 ? 4 : 3; }
        }

        [Fact]
        public void OptionsShowTheSettingsAndSaveTheEditAndFileTabsOnOkForTheClients()
        {
            ManualResetEvent changed = new ManualResetEvent(false);
            EventHandler onChanged = delegate { changed.Set(); };
            SoftwareConfigurationEvents.Changed += onChanged;
            try
            {
                DialogResult result = ShowOptions(delegate(Form form)
                {
                    // The user opens the Edit tab (its view loads the settings as it is shown).
                    TabControl tabs = (TabControl)Find(form, "m_tabControl");
                    form.Invoke(new Action<int>(tabs.SelectTab), 1);
                    ComboBox width = (ComboBox)Find(form, "m_comboBoxLineWidth");
                    FolderSelectionControl folder = (FolderSelectionControl)Find(form, "m_folderSelection");
                    Assert.Equal(m_oldWidth, (int)width.SelectedItem);
                    Assert.Equal(m_oldFolder, folder.Folder);

                    width.SelectedItem = OtherWidth;
                    folder.Folder = m_folder;
                    form.Invoke(new MethodInvoker(((Button)Find(form, "m_okButton")).PerformClick));
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.True(changed.WaitOne(20000), "no Changed event");
                Assert.Equal(OtherWidth, PenConfiguration.PageEditor.LineWidth);
                Assert.Equal(m_folder.TrimEnd('/'), PenConfiguration.DocumentsDir.TrimEnd('/', '\\'));
            }
            finally
            {
                SoftwareConfigurationEvents.Changed -= onChanged;
            }
        }

        [Fact]
        public void TheProgramsHearTheChangesOfTheNextEngineOnceOneHasEnded()
        {
            ManualResetEvent changed = new ManualResetEvent(false);
            EventHandler onChanged = delegate { changed.Set(); };
            SoftwareConfigurationEvents.Changed += onChanged;
            try
            {
                for (int engine = 0; engine < 2; engine++)
                {
                    changed.Reset();
                    ShowOptions(delegate(Form form)
                    {
                        // A user takes longer than the programs' one-second poll for a new engine before pressing OK.
                        Thread.Sleep(3000);
                        form.Invoke(new MethodInvoker(((Button)Find(form, "m_okButton")).PerformClick));
                    });
                    Assert.True(changed.WaitOne(20000), "no Changed event from engine " + engine);
                    // Its last client has let it go: the engine ends, and tells its clients.
                    string bin = Path.GetDirectoryName(typeof(SettingsEngineTests).Assembly.Location);
                    foreach (Process server in Calbelia.Diagnostics.ProcessServices.GetProcessesByPath(Path.Combine(bin, "Calbelia.Pen.SoftwareConfiguration.Server.exe")))
                        DownloadEngineFixture.WaitForExit(server, 60000);
                }
            }
            finally
            {
                SoftwareConfigurationEvents.Changed -= onChanged;
            }
        }

        [Fact]
        public void CancelKeepsTheOldSettings()
        {
            DialogResult result = ShowOptions(delegate(Form form)
            {
                TabControl tabs = (TabControl)Find(form, "m_tabControl");
                form.Invoke(new Action<int>(tabs.SelectTab), 1);
                ((ComboBox)Find(form, "m_comboBoxLineWidth")).SelectedItem = OtherWidth;
                ((FolderSelectionControl)Find(form, "m_folderSelection")).Folder = m_folder;
                form.Invoke(new MethodInvoker(((Button)Find(form, "m_cancelButton")).PerformClick));
            });

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(m_oldWidth, PenConfiguration.PageEditor.LineWidth);
            Assert.Equal(m_oldFolder, PenConfiguration.DocumentsDir);
        }

        [Fact]
        public void ADocumentsFolderThatDoesNotExistIsRefused()
        {
            string missing = Path.Combine(m_folder, "missing");
            DialogResult result = ShowOptions(delegate(Form form)
            {
                FolderSelectionControl folder = (FolderSelectionControl)Find(form, "m_folderSelection");
                Control text = Find(form, "m_textBox");
                Button ok = (Button)Find(form, "m_okButton");
                form.Invoke(new MethodInvoker(text.Select));
                folder.Folder = missing;
                // The user leaves the folder for the OK button: the folder is checked, an error shown.
                Thread user = new Thread(delegate() { form.Invoke(new MethodInvoker(ok.Select)); });
                user.IsBackground = true;
                user.Start();
                Form box = null;
                for (int i = 0; i < 200 && box == null; i++, Thread.Sleep(100))
                    box = form.OwnedForms.Length > 0 ? form.OwnedForms[0] : null;
                Assert.NotNull(box);
                Assert.Equal(form.Text, box.Text);
                box.Invoke(new MethodInvoker(box.Close));
                Assert.True(user.Join(20000));
                // The folder went back to the one the dialog opened with; OK saves that one.
                Assert.Equal(m_oldFolder, folder.Folder);
                form.Invoke(new MethodInvoker(ok.PerformClick));
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(m_oldFolder, PenConfiguration.DocumentsDir);
        }

        [Fact]
        public void TheHandwritingTabListsAndSelectsTheDefaultLanguageAndNamesEveryLanguage()
        {
            string old = Calbelia.Pen.HandwritingRecognition.Configuration.IsoLanguage;
            // A fresh profile's language: the default the recognition configuration falls back to.
            Calbelia.Pen.HandwritingRecognition.Configuration.IsoLanguage = "en-us";
            try
            {
                ShowOptions(delegate(Form form)
                {
                    TabControl tabs = (TabControl)Find(form, "m_tabControl");
                    form.Invoke(new Action<int>(tabs.SelectTab), 2);
                    ComboBox language = (ComboBox)Find(form, "m_language");
                    Assert.Equal("English (US)", language.Text);
                    Assert.True(language.FindStringExact("Danish") >= 0 && language.FindStringExact("Norwegian") >= 0);
                    form.Invoke(new MethodInvoker(((Button)Find(form, "m_cancelButton")).PerformClick));
                });
            }
            finally
            {
                Calbelia.Pen.HandwritingRecognition.Configuration.IsoLanguage = old;
            }
        }

        [Fact]
        public void AnIoTagIsAddedThroughItsDialogWhichRefusesAnEmptyTag()
        {
            Calbelia.Pen.Ink.IoTags.TagConfiguration old = Calbelia.Pen.Ink.IoTags.Configuration.TagConfiguration;
            try
            {
                ShowOptions(delegate(Form form)
                {
                    TabControl tabs = (TabControl)Find(form, "m_tabControl");
                    form.Invoke(new Action<int>(tabs.SelectTab), 3);
                    Button add = (Button)Find(form, "m_buttonAdd");
                    // The dialog is modal: the user's click returns once it is closed.
                    Thread user = new Thread(delegate() { form.Invoke(new MethodInvoker(add.PerformClick)); });
                    user.IsBackground = true;
                    user.Start();
                    Form dialog = null;
                    for (int i = 0; i < 200 && dialog == null; i++, Thread.Sleep(100))
                        dialog = (Form)form.Invoke(new Func<Form>(OpenTagDialog));
                    Assert.NotNull(dialog);
                    TextBox tag = (TextBox)Find(dialog, "m_textBoxTag");
                    Button ok = (Button)Find(dialog, "m_buttonOk");
                    // The user leaves the empty tag for OK: refused, the tag keeps the focus.
                    dialog.Invoke(new MethodInvoker(ok.Select));
                    Assert.True(tag.Focused);
                    Assert.True(dialog.Visible);
                    tag.Text = "TESTTAG";
                    dialog.Invoke(new MethodInvoker(ok.PerformClick));
                    Assert.True(user.Join(20000), "the tag dialog did not close");
                    form.Invoke(new MethodInvoker(((Button)Find(form, "m_okButton")).PerformClick));
                });
                Assert.NotNull(Calbelia.Pen.Ink.IoTags.Configuration.TagConfiguration["TESTTAG"]);
            }
            finally
            {
                Calbelia.Pen.Ink.IoTags.Configuration.TagConfiguration = old;
            }
        }

        /// <summary>The IO tag dialog the settings engine shows (run there, on its form's thread).</summary>
        private static Form OpenTagDialog()
        {
            foreach (Form open in Application.OpenForms)
                if (open is EditIoTagDialog)
                    return open;
            return null;
        }

        [Fact]
        public void TheImportWizardAddsTheNamesOfTheAddressBooksToTheWordLists()
        {
            new Calbelia.Stubs.Outlook.OutlookInstaller().Install(new Hashtable());
            new Calbelia.Stubs.LotusNotes.LotusNotesInstaller().Install(new Hashtable());
            string name = "Test" + Guid.NewGuid().ToString("N");
            string list = Path.Combine(Calbelia.Stubs.Outlook.Item.Folder, "AddressLists", name + ".txt");
            string book = Path.Combine(Calbelia.Stubs.LotusNotes.NotesSession.Folder, "AddressBooks", name + ".nsf");
            Directory.CreateDirectory(Path.GetDirectoryName(list));
            Directory.CreateDirectory(Path.GetDirectoryName(book));
            // Berg and Lund are known once their first entry is read.
            File.WriteAllText(list, "Anna Berg; anna.berg@example.com\nCarl Berg; carl.berg@example.com\n");
            File.WriteAllText(book, "Person: Eva; Lund; eva.lund@example.com\nPerson: Olof; Lund; olof.lund@example.com\n");
            try
            {
                IEngine engine = SoftwareConfigurationEngine.Create();
                IRemoteFormLink link = engine.LexiconsImportWizard;
                Thread client = new Thread(delegate() { new RemoteForm(null, link).ShowDialog(); });
                client.IsBackground = true;
                client.Start();
                Form form = null;
                for (int i = 0; i < 300 && form == null; i++, Thread.Sleep(100))
                    form = link.Form;
                Assert.NotNull(form);
                Button close = (Button)Find(form, "Close");
                form.Invoke(new MethodInvoker(((Button)Find(form, "&Import")).PerformClick));
                for (int i = 0; i < 300 && !close.Enabled; i++)
                    Thread.Sleep(100);
                form.Invoke(new MethodInvoker(close.PerformClick));
                Assert.True(client.Join(30000), "the wizard did not close");
                ClientSponsor.Release(engine);

                string[] outlook = Calbelia.Lexicons.LexiconSerializer.Load(Calbelia.Lexicons.LexiconConfiguration.GetLexiconPath("MicrosoftOutlookAddressBook")).ToArray();
                string[] notes = Calbelia.Lexicons.LexiconSerializer.Load(Calbelia.Lexicons.LexiconConfiguration.GetLexiconPath("LotusNotesAddressBook")).ToArray();
                Assert.Superset(new HashSet<string> { "Anna", "Carl", "Berg", "anna.berg@example.com" }, new HashSet<string>(outlook));
                Assert.Single(outlook, "Berg");
                Assert.Superset(new HashSet<string> { "Eva", "Olof", "Lund", "olof.lund@example.com" }, new HashSet<string>(notes));
                Assert.Single(notes, "Lund");
            }
            finally
            {
                File.Delete(list);
                File.Delete(book);
            }
        }

        [Fact]
        public void TheDownloadHostsFirstStartRunsTheWizardThatSavesItsChoices()
        {
            // The wizard follows the device engine; the host's first start (a user entry unlike the
            // machine's) shows it and waits for it.
            Calbelia.Pen.Device.Server.Installer device = new Calbelia.Pen.Device.Server.Installer();
            device.Context = new InstallContext();
            device.Install(new Hashtable());
            Calbelia.Pen.HandwritingRecognition.Configuration.Language = LanguageType.EnglishUS;
            Calbelia.Pen.Ink.Download.Host.Configuration.Profile.CurrentUser.SetValue("InstallGuid", Guid.NewGuid().ToString());
            string bin = Path.GetDirectoryName(typeof(SettingsEngineTests).Assembly.Location);
            // As the setup does: this build's Organizer registered (a profile may name another build's).
            Calbelia.Pen.Configuration.RegisterOrganizer(Path.Combine(bin, "Pen.Organizer.exe"), false);
            IEngine engine = SoftwareConfigurationEngine.Create();
            IRemoteFormLink link = engine.FirstLaunchWizard;
            Thread host = new Thread(delegate() { new Calbelia.Pen.Ink.Download.Host.Startup(); });
            host.IsBackground = true;
            host.Start();
            try
            {
                Form form = null;
                for (int i = 0; i < 300 && form == null; i++, Thread.Sleep(100))
                    form = link.Form;
                Assert.NotNull(form);
                FirstLaunchWizardDialog wizard = (FirstLaunchWizardDialog)form;
                // Loaded (asked on the wizard's thread, which its Load handler holds): it shows the language
                // of the UI culture ("en"), which the handler sets after its plug-ins have started.
                bool loaded = false;
                for (int i = 0; i < 300 && !loaded; i++, Thread.Sleep(100))
                    try { loaded = (bool)form.Invoke(new Func<FirstLaunchWizardDialog, bool>(IsLoaded), wizard); } catch (InvalidOperationException) { }
                Assert.Equal(LanguageType.EnglishUS, wizard.DefaultLanguage);

                // Chosen on the wizard's thread, as the user does.
                DeviceEngineTests.Set(wizard, "DefaultLanguage", LanguageType.German);
                Control finish = form.GetNextControl(null, true);
                while (!(finish is Button) || ((Button)finish).DialogResult != DialogResult.OK)
                    finish = form.GetNextControl(finish, true);
                form.Invoke(new MethodInvoker(((Button)finish).PerformClick));
                Assert.True(host.Join(30000), "the wizard did not close");
                Assert.Equal(LanguageType.German, Calbelia.Pen.HandwritingRecognition.Configuration.Language);

                // It opened the Organizer with the sample.
                Process[] organizers = new Process[0];
                // The engine starts it once the wizard's plug-ins have stopped, after the host has returned.
                for (int i = 0; i < 600 && organizers.Length == 0; i++, Thread.Sleep(100))
                    organizers = Calbelia.Diagnostics.ProcessServices.GetProcessesByPath(Path.Combine(bin, "Pen.Organizer.exe"));
                Assert.NotEmpty(organizers);
            }
            finally
            {
                // The Organizer and the device engine go before the display, whatever failed.
                foreach (Process organizer in Calbelia.Diagnostics.ProcessServices.GetProcessesByPath(Path.Combine(bin, "Pen.Organizer.exe")))
                    try { organizer.Kill(); } catch (InvalidOperationException) { } // it may have ended already
                DownloadEngineFixture.EndEngines(Calbelia.Pen.Device.DeviceEngine.Get());
                ClientSponsor.Release(engine);
            }
        }

        private static bool IsLoaded(FirstLaunchWizardDialog wizard)
        {
            // The controller's Load handler joins itself last.
            return wizard.FirstLaunchController != null;
        }
    }
}
