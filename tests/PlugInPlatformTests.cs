/*
 * Tests the plug-in platform end to end. Each test writes plug-in directories into a fresh
 * temporary application directory, then initializes, scans and starts the platform over them.
 * WritePlugIn lays out each plug-in as a copy of the test assembly, a manifest and a resource
 * file, and CompilePlugIn can then replace that assembly and rewrite the manifest's class.
 * StartPlatform has to run after every plug-in is written, because Scan reads the directory.
 * Dispose stops the running platform instance and deletes the directory, which is unique to each
 * test-class instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.UI.Extensions;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// A plug-in for the platform tests: Run adds the action id to each selected list and returns
    /// the action id with the number of selected items. Each plug-in directory holds a copy of
    /// this assembly named after the plug-in id.
    /// </summary>
    public class TestPlugIn : AbstractPlugIn
    {
        public TestPlugIn(IPlatform platform) : base(platform)
        {
        }

        /// <summary>
        /// The plug-in holds nothing to release.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Each selected object is cast to IList, so a selection of anything else throws here. With
        /// TestController's one-item selection, running SaveAsTest appends "SaveAsTest" to its
        /// Document and returns "SaveAsTest:1".
        /// </summary>
        public override object Run(IAction action, ISelection selection, object[] parameters)
        {
            foreach (ISelectedItem item in selection.SelectedItems)
                ((IList)item.Object).Add(action.Id);
            return action.Id + ":" + selection.SelectedItems.Length;
        }
    }

    /// <summary>
    /// The host side: its selection is one list.
    /// </summary>
    public class TestController : IApplicationController
    {
        /// <summary>
        /// This is the single list the selection wraps, and tests read it back to see what Run
        /// added.
        /// </summary>
        public readonly ArrayList Document = new ArrayList();

        public void Register(IConfigurer configurer)
        {
        }

        public ISelection Selection
        {
            // A new Selection is built on each read, with Document as its one item, so it matches
            // the plug-in's IList object contribution.
            get { return new Selection(new ISelectedItem[] { new SelectedItem(Document) }); }
        }

        public object[] GetParameters(IAction action)
        {
            // Actions here take no parameters, so the method returns an empty array rather than
            // null.
            return new object[0];
        }
    }

    public class PlugInPlatformTests : IDisposable
    {
        /// <summary>
        /// The directory sits under the temp path with a GUID in "N" format, which is 32 hex digits
        /// without hyphens, so repeated or parallel runs do not share plug-ins. WritePlugIn creates
        /// it.
        /// </summary>
        private readonly string m_applicationDirectory = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Platform.Instance is static, so the started platform is stopped here before the next
            // test starts another. The null check covers a run where none was started.
            if (Calbelia.PlugIns.Core.Runtime.Platform.Instance != null)
                Calbelia.PlugIns.Core.Runtime.Platform.Instance.Stop();
            Directory.Delete(m_applicationDirectory, true);
        }

        private void WritePlugIn(string id, string extensions, string requires)
        {
            // Each plug-in lives in PlugIns\<id> under the application directory, for example
            // <temp>\plugins-<guid>\PlugIns\Test.Save.
            string directory = Path.Combine(Path.Combine(m_applicationDirectory, "PlugIns"), id);
            Directory.CreateDirectory(directory);
            // The DLL is named after the plug-in id, so every plug-in loads the same TestPlugIn
            // code under a different file name.
            File.Copy(typeof(TestPlugIn).Assembly.Location, Path.Combine(directory, id + ".dll"));
            // The manifest names TestPlugIn as its class. The requires fragment comes before
            // extensions, and both are raw XML inserted without escaping.
            File.WriteAllText(Path.Combine(directory, "PlugIn.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<PlugIn xmlns=\"www.calbelia.com/plug-in-manifest\" Id=\"" + id + "\" Class=\"Calbelia.Tests.TestPlugIn\" Version=\"1.0\">" +
                requires + extensions + "</PlugIn>");
            // The resource file supplies the SaveAsTest string "Save as test", which a label
            // written as %SaveAsTest resolves to. The first test checks this on the menu item
            // text.
            File.WriteAllText(Path.Combine(directory, "PlugIn.resx"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>" +
                "<resheader name=\"resmimetype\"><value>text/microsoft-resx</value></resheader>" +
                "<resheader name=\"version\"><value>2.0</value></resheader>" +
                "<resheader name=\"reader\"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>" +
                "<resheader name=\"writer\"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>" +
                "<data name=\"SaveAsTest\" xml:space=\"preserve\"><value>Save as test</value></data></root>");
        }

        /// <summary>
        /// Order matters here: the directory, main control, model assembly and application id are
        /// all set before Scan reads the manifests and Start plugs them. mainControl is null in
        /// tests that check no menus.
        /// </summary>
        private IApplicationPlatform StartPlatform(Control mainControl)
        {
            IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
            platform.ApplicationDirectory = m_applicationDirectory;
            platform.ApplicationMainControl = mainControl;
            // The core library's assembly is given as the model assembly.
            platform.ApplicationModelAssembly = typeof(string).Assembly;
            // The Menus extensions in these manifests name this application id.
            platform.AddApplicationId("Calbelia.Tests");
            platform.Scan();
            platform.Start();
            return platform;
        }

        [Fact]
        public void ScannedPlugInIsHookedInTheMenuPluggedAndRunsItsActionWhileABrokenManifestIsSkipped()
        {
            // Test.Save contributes one action under MainForm/MainMenu/File for IList selections,
            // with a label taken from its resource file.
            WritePlugIn("Test.Save",
                "<Extension Point=\"Menus\" ApplicationId=\"Calbelia.Tests\"><ObjectContribution ObjectClass=\"System.Collections.IList\">" +
                "<Action Id=\"SaveAsTest\" Path=\"MainForm/MainMenu/File/SaveAsTest\" Label=\"%SaveAsTest\" EnabledFor=\"+\" />" +
                "</ObjectContribution></Extension>", "");
            // Index must be an integer: the schema rejects this manifest.
            WritePlugIn("Test.Broken",
                "<Extension Point=\"Menus\" ApplicationId=\"Calbelia.Tests\"><ObjectContribution ObjectClass=\"System.Collections.IList\">" +
                "<Action Id=\"Broken\" Path=\"MainForm/MainMenu/File/Broken\" Index=\"first\" />" +
                "</ObjectContribution></Extension>", "");

            // Each component gets a Site whose name matches one segment of the action Path
            // (MainForm, MainMenu, File), and the item is expected under File.
            Form form = new Form();
            form.Site = new ComponentInfo("MainForm", form);
            form.Menu = new MainMenu();
            form.Menu.Site = new ComponentInfo("MainMenu", form.Menu);
            MenuItem file = new MenuItem("File");
            file.Site = new ComponentInfo("File", file);
            form.Menu.MenuItems.Add(file);

            IApplicationPlatform platform = StartPlatform(form);

            // Only Test.Save is registered, so the rejected manifest is dropped at scan time
            // rather than kept as an unplugged entry.
            Assert.Equal(1, platform.PlugInRegistry.Count);
            Assert.True(platform.PlugInRegistry["Test.Save"].Plugged);
            // The File menu had no items before Start, so one item means exactly the SaveAsTest
            // action was hooked.
            Assert.Equal(1, file.MenuItems.Count);
            MenuItem item = file.MenuItems[0];
            Assert.Equal("SaveAsTest", item.Site.Name);

            // The host selects a document: the item shows its label, is enabled, and a click runs
            // the action on the selection.
            TestController controller = new TestController();
            platform.ApplicationController = controller;
            // Reading Handle forces the form's native window to be created before the command
            // manager is given the form.
            IntPtr handle = form.Handle;
            CommandManager.Instance.ApplicationMainControl = form;
            try
            {
                // SelectionChanged reads controller.Selection, a one-list selection, and the
                // item's text and enabled state follow from it.
                platform.SelectionChanged();
                Assert.Equal("Save as test", item.Text);
                Assert.True(item.Enabled);
                // The click reaches TestPlugIn.Run, which appends the action id to Document.
                item.PerformClick();
                Assert.Equal(new object[] { "SaveAsTest" }, controller.Document.ToArray());
            }
            finally
            {
                // CommandManager.Instance is shared, so its main control is cleared even when an
                // assertion fails.
                CommandManager.Instance.ApplicationMainControl = null;
            }
        }

        [Fact]
        public void PlugInWhoseClassDerivesFromAnImportedPlugInIsPlugged()
        {
            // This empty Menus extension contributes nothing, so both plug-ins exist only to be
            // plugged.
            string menu = "<Extension Point=\"Menus\" ApplicationId=\"Calbelia.Tests\" />";
            WritePlugIn("Test.Shared", menu, "");
            // The Import is what lets Test.Derived resolve Base from Test.Shared's assembly.
            WritePlugIn("Test.Derived", menu, "<Requires><Import PlugIn=\"Test.Shared\" /></Requires>");
            // Test.Derived, plugged first (by id), needs Test.Shared's assembly for its class.
            string basePath = CompilePlugIn("Test.Shared", "Base", "Calbelia.Tests.TestPlugIn");
            CompilePlugIn("Test.Derived", "Derived", "Base", basePath);

            IApplicationPlatform platform = StartPlatform(null);

            // Plugged being true shows that the derived class was loaded and constructed.
            Assert.True(platform.PlugInRegistry["Test.Derived"].Plugged);
        }

        // Replaces the plug-in's assembly with one whose class derives from baseClass.
        private string CompilePlugIn(string id, string className, string baseClass, params string[] references)
        {
            // This must run after WritePlugIn, which creates the directory and manifest rewritten
            // here.
            string directory = Path.Combine(Path.Combine(m_applicationDirectory, "PlugIns"), id);
            string manifest = Path.Combine(directory, "PlugIn.xml");
            // The Class attribute becomes className, a type in the global namespace. For example,
            // Test.Derived's manifest then names Derived.
            File.WriteAllText(manifest, File.ReadAllText(manifest).Replace("Calbelia.Tests.TestPlugIn", className));
            // The output overwrites the copied id.dll. The references add extra assemblies, such
            // as Base's path when compiling Derived.
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters(references, Path.Combine(directory, id + ".dll"));
            parameters.ReferencedAssemblies.AddRange(new string[] { typeof(TestPlugIn).Assembly.Location, typeof(IPlatform).Assembly.Location });
            // The generated class has only a constructor that passes the platform to its base. An
            // empty Errors collection means the compile succeeded.
            Assert.Empty(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, "public class " + className + " : " + baseClass +
                " { public " + className + "(Calbelia.PlugIns.IPlatform p) : base(p) {} }").Errors);
            // OutputAssembly is the id.dll path given above.
            return parameters.OutputAssembly;
        }

        [Fact]
        public void ExportPreferencesEnableOnlyTheChosenApplicationForCreateEmail()
        {
            // The Automation extension has no ApplicationId and offers one CreateEmail action.
            // Both plug-ins share it and differ only in the application they require.
            string automation = "<Extension Point=\"Automation\"><ObjectContribution><Action Id=\"CreateEmail\" /></ObjectContribution></Extension>";
            WritePlugIn("Test.Notes", automation, "<Requires><Application Id=\"Lotus Notes\" Description=\"Lotus Notes\" /></Requires>");
            WritePlugIn("Test.Outlook", automation, "<Requires><Application Id=\"Microsoft Outlook\" Description=\"Microsoft Outlook\" /></Requires>");
            IApplicationPlatform platform = StartPlatform(null);

            ExportConfiguration configuration = new ExportConfiguration();
            // ForEmailUse is a shared setting, so it is saved here and restored in finally.
            string saved = configuration.ForEmailUse;
            try
            {
                configuration.ForEmailUse = "Microsoft Outlook";
                ExportPreferencesManager manager = new ExportPreferencesManager();
                // GetExportPreferences gathers the applications behind each action.
                // DemuxExportApplications then leaves only the chosen application's automation
                // points enabled.
                ExportPreferences preferences = manager.GetExportPreferences(platform);
                manager.DemuxExportApplications(preferences, platform);

                ApplicationCollection applications = preferences.Applications["CreateEmail"];
                // Both required applications are listed under CreateEmail, with the chosen one
                // first.
                Assert.Equal(2, applications.Count);
                Assert.Equal("Microsoft Outlook", applications[0].Id);
                AutomationPointCollection enabled = platform.PlugInRepository.EnabledAutomationPoints(true);
                // Of the two CreateEmail points, only the one from the plug-in that requires the
                // chosen application stays enabled.
                Assert.Equal(1, enabled.Count);
                Assert.Equal("Test.Outlook", enabled[0].PlugInId);
            }
            finally
            {
                configuration.ForEmailUse = saved;
            }
        }
    }
}
