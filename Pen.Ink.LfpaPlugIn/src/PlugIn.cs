/*
 * Handles the "ProcessForm" action by opening the first selected document in an external
 * form-processing program whose path is read from the local machine registry. Run checks the
 * selection, warns the user if the document is not a form, then looks up the launcher path through
 * GetLfpaLauncherPath and starts it with the document's full name as its argument. Errors raised
 * inside the try block are logged through the platform instead of being rethrown.
 */
#region Using Directives

using System;
using Calbelia.PlugIns;
using Calbelia.Pen.Ink.Sdk;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using Calbelia.Configuration.Registry;
using Calbelia.Diagnostics.DesignByContract;
using System.Text;

#endregion

namespace Calbelia.Pen.Ink.PlugIns.Lfpa
{
    /// <summary>
    /// <see cref="PlugIn"/> implementation
    /// </summary>
    public class PlugIn : AbstractPlugIn
    {
        #region Construction

        /// <summary>
        /// <see cref="PlugIn"/> constructor
        /// </summary>
        /// <param name="platform"></param>
        public PlugIn(IPlatform platform)
            : base(platform)
        {
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Disposes used resources
        /// </summary>
        override public void Dispose()
        {
        }

        /// <summary>
        /// Runs plug-in operation
        /// </summary>
        /// <param name="action">Action to run</param>
        /// <param name="selection">Current selection</param>
        /// <param name="parameters">Parameters to use</param>
        /// <returns>Operation result if any</returns>
        public override object Run(IAction action, ISelection selection, object[] parameters)
        {
            // Both checks sit outside the try block, so a failure here reaches the caller instead
            // of being logged.
            Require.IsNotNull(selection, "selection");
            Require.IsTrue(selection.SelectedItems.Length > 0, string.Format("Selection is empty"), typeof(LfpaPlugInException));

            try
            {
                // Any other action id does nothing and falls through to return null.
                if (action.Id == "ProcessForm")
                {
                    // Only the first selected item is used; a failed cast is caught and logged
                    // below.
                    IDocument form = (IDocument)selection.SelectedItems[0].Object;

                    if(!form.Properties.IsForm)
                    {
                        MessageBox.Show(Resources.NotAFormDialogText, Resources.NotAFormDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return null;
                    }

                    //Getting lfpa launcher path from register
                    string formProcessorPath = GetLfpaLauncherPath();
                    //Start lfpa lancher if it exist
                    if (formProcessorPath != null && formProcessorPath != string.Empty)
                    {
                        ProcessStartInfo processStartInfo = new ProcessStartInfo(formProcessorPath);
                        processStartInfo.UseShellExecute = true;
                        // Quoting keeps a path with spaces, such as C:\My Forms\a.form, as one
                        // argument.
                        processStartInfo.Arguments = "\"" + form.FullName + "\"";
                        Process.Start(processStartInfo);                      
                    }

                }
            }
            catch (LfpaPlugInException error)
            {
                // Both handlers log the message the same way and swallow the error.
                Platform.LogMessage(true, error.Message);
            }
            catch (Exception error)
            {
                Platform.LogMessage(true, error.Message);
            }

            return null;
        }


        #endregion

        #region private function

        /// <summary>
        /// Getting lfpa launcher path from register
        /// </summary>
        /// <returns></returns>
        private string GetLfpaLauncherPath()
        {
            ApplicationRegistryManager appManager = new ApplicationRegistryManager(Registry.LocalMachine, @"SOFTWARE\Calbelia\WriteSync\1.0\Paths\");
            // A missing value yields the empty string, which Run treats like null and launches
            // nothing.
            return appManager.GetString(@"FormProcessorPath", string.Empty);
        }

        #endregion
    }
}
