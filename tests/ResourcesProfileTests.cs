/*
 * Checks resource stacks, where pushed brand layers override a base table of strings or files. The
 * file also tests section profiles and a few Win32 helpers that programs run at start. The static
 * constructor sets the default product id before any test runs, and the profile test then reads
 * ProfileRepository.CurrentProduct. Tests that change shared state undo it in finally or using
 * blocks. That state includes brand files beside the assembly, profile entries, the UI culture and
 * a window hook.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Profile;
using Calbelia.Resources;
using Calbelia.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Resource stacks, section profiles and the Win32 classes the programs call at start, as
    /// Calbelia gives them to the parts. This assembly embeds Calbelia.Tests.TestStrings.resources
    /// and the file Calbelia.Tests.TestIcon.ico (see Tests.csproj).
    /// </summary>
    public class ResourcesProfileTests
    {
        static ResourcesProfileTests()
        {
            // What Calbelia.Pen.Settings does first in every program.
            ProductId.SetDefault(new ProductId("Calbelia", "Calbelia.Tests", "1"));
        }

        [Fact]
        public void StackReadsEmbeddedStringAndIconAndBrandOverridesString()
        {
            Assembly assembly = typeof(ResourcesProfileTests).Assembly;
            // The brand file sits beside the assembly and is named after the base resources with
            // the brand inserted.
            string brandFile = Path.Combine(Path.GetDirectoryName(assembly.Location), "TestStrings.Acme.resx");
            // Disposing the writer writes the file before the stack reads it.
            using (ResXResourceWriter writer = new ResXResourceWriter(brandFile))
                writer.AddResource("Greeting", "Hello from Acme");
            try
            {
                using (ResourceStack stack = new ResourceStack(assembly, false))
                {
                    Assert.Equal("Hello", stack.GetString("Greeting"));
                    Assert.NotNull(stack.GetIcon("TestIcon.ico"));

                    // After Push, lookups try the brand layer first. Greeting comes from the brand
                    // file, and Title, absent there, falls through to the embedded base strings.
                    stack.Push("Acme");
                    Assert.Equal("Hello from Acme", stack.GetString("Greeting"));
                    Assert.Equal("Base title", stack.GetString("Title"));
                    // BaseTable skips the pushed layer.
                    Assert.Equal("Hello", stack.BaseTable.GetString("Greeting"));
                }
            }
            finally
            {
                File.Delete(brandFile);
            }
        }

        [Fact]
        public void BrandContentFileIsFoundByTheBaseFileName()
        {
            // The trailing separator lets file names be appended directly to dir.
            string dir = Path.Combine(Path.GetTempPath(), "brand-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "Logo.txt", "base");
            File.WriteAllText(dir + "Logo.Acme.txt", "Acme");
            try
            {
                // In this content stack a lookup of Logo.txt returns a file path. After the brand
                // is pushed, that path is the brand variant Logo.<brand>.txt.
                using (ResourceStack stack = new ResourceStack("Tests", "Content", dir, new string[] {"Logo.txt"}))
                {
                    stack.Push("Acme");
                    Assert.Equal(dir + "Logo.Acme.txt", stack.GetString("Logo.txt"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EmptyBrandPushesNothing()
        {
            // Configuration.Brand is empty unless a brand is installed, and every Resources class
            // pushes it at start.
            using (ResourceStack stack = new ResourceStack(typeof(ResourcesProfileTests).Assembly, false))
            {
                // Pushing an empty brand leaves lookups on the base table, so Greeting still reads
                // Hello.
                stack.Push(string.Empty);
                Assert.Equal("Hello", stack.GetString("Greeting"));
            }
        }

        [Fact]
        public void SectionValueWrittenIsReadBackByNewProfile()
        {
            // A unique entry name keeps the test from reading a value left by another run.
            string entry = "Value" + Guid.NewGuid().ToString("N");
            new SingleSectionProfile(ProfileRepository.CurrentProduct, @"Tests\Profile").SetValue(entry, 42);
            try
            {
                ISingleSectionProfile profile = new SingleSectionProfile(ProfileRepository.CurrentProduct, @"Tests\Profile");
                // The value is found in the current user scope, but not in the local machine
                // scope, which returns the default of -1.
                Assert.Equal(42, profile.GetValue(entry, 0));
                Assert.Equal(42, profile.CurrentUser.GetValue(entry, 0));
                Assert.Equal(-1, profile.LocalMachine.GetValue(entry, -1));
            }
            finally
            {
                // A fresh profile removes the entry even if an assertion failed.
                new SingleSectionProfile(ProfileRepository.CurrentProduct, @"Tests\Profile").RemoveEntry(entry);
            }
        }

        [Fact]
        public void MemoryTrimmerAndCultureSynchronizerStart()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            bool synchronized = false;
            Calbelia.Delegates.Void handler = delegate { synchronized = true; };
            CultureSynchronizer.Synchronized += handler;
            try
            {
                ActiveMemoryTrimmer.Start();
                CultureSynchronizer.Start();
                // Start raises Synchronized before returning and sets this thread's UI culture to
                // the product setting.
                Assert.True(synchronized);
                Assert.Equal(ProductSettings.CurrentUICulture, Thread.CurrentThread.CurrentUICulture);
            }
            finally
            {
                CultureSynchronizer.Synchronized -= handler;
                // The UI culture is restored because Start changed it for this thread.
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void CbtHookSeesMessageBoxAndEndsIt()
        {
            // As MessageBoxActivationItem and the pen settings do: the hook hands over the message
            // box, whose Yes button is disabled and which is then ended with Abort.
            bool yesEnabled = true;
            using (LocalCbtHook hook = new LocalCbtHook())
            using (System.Windows.Forms.Timer safety = new System.Windows.Forms.Timer())
            {
                // DialogFilter limits the hook to dialog windows, which include the message box.
                hook.IncludeFilters.Add(LocalCbtHook.DialogFilter);
                hook.WindowActivated += delegate(NativeWindowHandle window)
                {
                    // Dialogs with any other caption are ignored.
                    if (window.Text != "Caption")
                        return;
                    window.ButtonYes.Enabled = false;
                    // Reading Enabled back checks that the native button was disabled.
                    yesEnabled = window.ButtonYes.Enabled;
                    // The YesNo box offers no Abort button, so an Abort result shows that the hook
                    // ended it.
                    window.EndDialog(DialogResult.Abort);
                };
                // Closes the box if the hook never does, so a failure does not hang the run.
                safety.Interval = 10000;
                safety.Tick += delegate { foreach (Form form in Application.OpenForms) { form.Close(); break; } };
                safety.Start();

                // Show blocks while the hook acts on activation, so the assertions run after the
                // box has ended.
                Assert.Equal(DialogResult.Abort, MessageBox.Show("Text", "Caption", MessageBoxButtons.YesNo));
                Assert.False(yesEnabled);
            }
        }
    }
}
