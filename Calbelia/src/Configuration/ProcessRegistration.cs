/*
 * Locates and records the executable paths of helper processes under one registry key path.
 * Lookups read the value through a manager rooted at HKEY_CURRENT_USER, which falls back to
 * HKEY_LOCAL_MACHINE, and otherwise look for the file next to the launcher or the entry assembly.
 * Register and Unregister write or delete the value for the current user and, at install time,
 * also for the machine. They keep an in-memory list of keys that ProcessPaths reads back.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Calbelia.Configuration.Registry;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Configuration
{
    public class ProcessRegistration
    {
        private ApplicationRegistryManager m_penRegistry;
        private ArrayList m_processRegistryKeys;

        public ProcessRegistration(string registryKeyPath)
        {
            // registryKeyPath is joined directly to each value name, so it needs a trailing '\',
            // as in Software\App\.
            m_penRegistry = new ApplicationRegistryManager(registryKeyPath);
            m_processRegistryKeys = new ArrayList();
        }

        public string GetProcessPath(string registryKey, string launcherPath, string processFileName)
        {
            Require.IsNotNull(registryKey, "registryKey");

            // A non-empty registered path wins and is returned without checking that the file
            // exists.
            string processPathName = ApplicationRegistry.GetString(registryKey, string.Empty);
            if (processPathName.Length != 0)
            {
                return processPathName;
            }

            // These are required only when nothing is registered.
            Require.IsNotNull(launcherPath, "launcherPath");
            Require.IsNotNull(processFileName, "processFileName");

            // For launcher C:\Tools\run.exe and file worker.exe this gives C:\Tools\worker.exe.
            processPathName = Path.GetDirectoryName(launcherPath) + Path.DirectorySeparatorChar + processFileName;
            if (!File.Exists(processPathName))
            {
                return null;
            }
            return processPathName;
        }

        public string GetProcessPath(string registryKey, string processFileName)
        {
            Require.IsNotNull(registryKey, "registryKey");

            string processPathName = ApplicationRegistry.GetString(registryKey, string.Empty);
            if (processPathName.Length != 0)
            {
                return processPathName;
            }

            Require.IsNotNull(processFileName, "processFileName");

            // GetEntryAssembly is null when the process was not started from a managed executable,
            // leaving no directory to search.
            if (Assembly.GetEntryAssembly() == null)
                return null;

            processPathName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + Path.DirectorySeparatorChar + processFileName;
            if (!File.Exists(processPathName))
            {
                return null;
            }
            return processPathName;
        }

        public string[] ProcessPaths
        {
            get
            {
                ArrayList processPaths = new ArrayList();
                // Only keys passed to Register on this instance, and not since unregistered, are
                // listed. Keys whose value is now missing or empty are skipped.
                foreach (string processRegistryKey in m_processRegistryKeys)
                {
                    string processPath = ApplicationRegistry.GetString(processRegistryKey, string.Empty);
                    if (processPath.Length != 0)
                    {
                        processPaths.Add(processPath);
                    }
                }
                return (string[])processPaths.ToArray(typeof(string));
            }
        }

        public void Register(string registryKey, string processPath, bool installTime)
        {
            Require.IsNotNull(registryKey, "registryKey");
            Require.IsNotNull(processPath, "processPath");
            // A missing file throws ArgumentException before anything is written.
            Require.IsTrue(File.Exists(processPath), string.Format("File '{0}' does not exists", processPath), typeof(ArgumentException));

            try
            {
                if (installTime)
                {
                    try
                    {
                        // Any failure on the machine-wide write is swallowed so the per-user write
                        // still runs.
                        ApplicationRegistry.LocalMachine.SetString(registryKey, processPath);
                    }
                    catch
                    {
                    }
                }
                ApplicationRegistry.CurrentUser.SetString(registryKey, processPath);
            }
            finally
            {
                // Runs even if the per-user write throws. Removing first keeps one entry per key,
                // moved to the end.
                if (m_processRegistryKeys.Contains(registryKey))
                {
                    m_processRegistryKeys.Remove(registryKey);
                }
                m_processRegistryKeys.Add(registryKey);
            }
        }

        public void Unregister(string registryKey, bool installTime)
        {
            Require.IsNotNull(registryKey, "registryKey");
            try
            {
                if (installTime)
                {
                    try
                    {
                        ApplicationRegistry.LocalMachine.Remove(registryKey);
                    }
                    catch
                    {
                    }
                }
                ApplicationRegistry.CurrentUser.Remove(registryKey);
            }
            finally
            {
                // The key leaves the tracked list even when deletion fails.
                if (m_processRegistryKeys.Contains(registryKey))
                {
                    m_processRegistryKeys.Remove(registryKey);
                }
            }
        }

        protected ApplicationRegistryManager ApplicationRegistry
        {
            get
            {
                return m_penRegistry;
            }
        }
    }
}
