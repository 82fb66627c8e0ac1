using System;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime
{
    /// <summary>
    /// Container for PlugIn data.
    /// </summary>
    [Serializable] 
    public class PlugInInfo
    {
        /// <summary>
        /// Serialized with the rest of the object, unlike m_resources, which is marked
        /// NonSerialized and comes back null after deserialization.
        /// </summary>
        private Manifest    m_manifest;
        private string      m_dllPath;
        private string      m_directory;
        private AppDomain   m_appDomain;
        private PlugInProxy m_plugInProxy;
        private bool        m_configurerLoaded;
        private Hashtable   m_disabled;
        
        /// <summary>
        /// Excluded from serialization, so a deserialized PlugInInfo has a null Resources until a
        /// new provider is assigned.
        /// </summary>
        [NonSerialized]
        private ResourceProvider m_resources;

        /// <summary>
        /// Constructor initializes <see cref="PlugInInfo"/> data not specific to the Application Interface.
        /// </summary>
        public PlugInInfo(Manifest manifest, string directory)
        {
            m_manifest          = manifest;
            m_directory         = directory;
            // The DLL path is derived once from the directory and manifest id and never
            // recomputed, so both must be final when the object is built.
            m_dllPath           = Configuration.PlugIns.PlugInDllPath(directory, manifest.Id);
            m_configurerLoaded  = false;
            // Keys are action ids; the value is always true and only key presence is read.
            m_disabled          = new Hashtable();
            m_resources         = new ResourceProvider();
        }

        /// <summary>
        /// Get the manifest.
        /// </summary>
        public Manifest Manifest
        {
            get { return m_manifest; }
        }

        /// <summary>
        /// Get the path of the dll.
        /// </summary>
        public string DllPath
        {
            get { return m_dllPath; }
        }

        /// <summary>
        /// Get the directory containing the DLL and the manifest.
        /// </summary>
        public string Directory
        {
            get { return m_directory; }
        }

        /// <summary>
        /// Return true if the PlugIn is plugged into the Application, meaning that its DLL is loaded.
        /// </summary>
        public bool Plugged
        {
            // Plugged depends only on the proxy, not on AppDomain, so a plug-in loaded without its
            // own AppDomain still reports true.
            get { return PlugInProxy != null; }
        }

        /// <summary>
        /// Return true if the action with the passed-in id has been
        /// disabled for this PlugIn.
        /// </summary>
        /// <param name="actionId"></param>
        /// <returns></returns>
        public bool IsDisabledFor(string actionId)
        {
            // A null actionId makes Hashtable.ContainsKey throw rather than return false.
            return m_disabled.ContainsKey(actionId);
        }

        public ResourceProvider Resources
        {
            get { return m_resources; }
        }

        public AppDomain AppDomain
        {
            get { return m_appDomain; }
            set { m_appDomain = value; }
        }

        internal PlugInProxy PlugInProxy
        {
            get { return m_plugInProxy; }
            set { m_plugInProxy = value; }
        }

        public bool ConfigurerLoaded
        {
            get { return m_configurerLoaded; }
            set { m_configurerLoaded = value; }
        }

        internal void LoadResources()
        {
            // Only the first call builds the resource stack, because LoadResources clears the list
            // of registered paths after using it.
            m_resources.LoadResources(m_manifest.Class, m_manifest.Id, Directory);
        }

        /// <summary>
        /// Set the disabled flag for the specified action.
        /// </summary>
        /// <param name="actionId">Identifier of the <see cref="Action"/>.</param>
        /// <param name="disabled">True if the Actions is to be disabled.</param>
        public void Disable(string actionId, bool disabled)
        {
            Require.IsNotEmpty(actionId, "actionId");

            // Setting a flag to its current value does nothing, so repeated calls are harmless and
            // Add never meets a duplicate key.
            if (m_disabled.ContainsKey(actionId) && !disabled)
                m_disabled.Remove(actionId);
            else if (!m_disabled.ContainsKey(actionId) && disabled)
                m_disabled.Add(actionId, true);
        }

        /// <summary>
        /// Unplug the PlugIn.
        /// This method does not update the <see cref="Engine.PlugInRegistry"/>.
        /// </summary>
        public void UnPlug()
        {
            // With no AppDomain this returns early, so a plug-in loaded in the default domain
            // keeps its proxy and stays Plugged.
            if (AppDomain == null) return;

            // watch the order: to prevent a call to a dead object
            PlugInProxy.Dispose();
            // The proxy is disposed first, while its domain is still alive; unloading first would
            // leave Dispose calling into an unloaded domain.
            AppDomain.Unload(AppDomain);
            // PlugInProxy is cleared here, so Plugged is false after UnPlug.
            AppDomain = null;
            PlugInProxy = null;
        }

        /// <summary>
        /// A helper class that resource locators into the plugIn
        /// free space, so as to isolate the resource resolution mechanism from the plugIn.
        /// </summary>
        public class ResourceProvider
        {
            private Calbelia.Resources.ResourceStack    m_resources;
            private Calbelia.Collections.StringSet      m_relPaths;

            /// <summary>
            /// Initializes the <see cref="ResourceProvider"/>.
            /// </summary>
            public ResourceProvider()
            {
                // "PlugIn.resx" is always registered first; any path passed to Register is added
                // after it.
                m_relPaths = new Calbelia.Collections.StringSet(new string[] {"PlugIn.resx"});
            }

            /// <summary>
            /// Get the string resource with the specified id.
            /// </summary>
            /// <remarks>
            /// If the text starts with '%', the trailing string is used as a key into the loaded resources.
            /// If no resource is found, the "%" sign is stripped and the resulting string is returned instead.
            /// </remarks>
            /// <param name="id">Id of the resource string to find.</param>
            /// <returns>String found, otherwise the id itself.</returns>
            public string GetString(string id)
            {
                // Null and empty ids both give string.Empty, never null.
                if (id == null || id.Length == 0)
                    return string.Empty;
                // Text without a leading '%' is literal and is returned unchanged without any
                // lookup.
                if (!id.StartsWith("%"))
                    return id;

                // For "%Title" the key becomes "Title"; that key is also the fallback when
                // resources are not loaded yet or the key is missing.
                id = id.Substring(1);
                if (m_resources == null)
                    return id;

                string s = m_resources.GetString(id);
                if (s != null)
                    return s;

                return id;
            }

            /// <summary>
            /// Get the resource with the specified id.
            /// </summary>
            /// <param name="id">Id of the resource to find.</param>
            /// <returns>Resource found if any, otherwise null.</returns>
            public object GetObject(string id)
            {
                if (m_resources == null || id == null || id.Length == 0)
                    return null;

                // Both kinds of path separator become dots, so "Images\Open.png" and
                // "Images/Open.png" both look up "Images.Open.png".
                id = id.Replace('\\', '.').Replace('/', '.');

                return m_resources.GetObject(id);
            }

            /// <summary>
            /// Register the passed-in relative path of a ResX file as a new resource source for the <see cref="ResourceProvider"/>.
            /// File is expected to be located in the plugIn dll's directory.
            /// </summary>
            /// <remarks>
            /// input param relPath looks like "MyResources.resx" or "MyFolder\MyResources.resx" depending on wether the ResX file
            /// is located in the plugIn main folder or not
            /// </remarks>
            /// <param name="resourceRelPath"></param>
            public void Register(string resourceRelPath)
            {
                // Once LoadResources has run, m_relPaths is null, so a later Register throws
                // NullReferenceException; every path must be registered before loading.
                m_relPaths.Add(resourceRelPath);
            }

            internal void LoadResources(string rootNameSpace, string name, string rootDir)
            {
                if (m_relPaths.Count > 0)
                {
                    // The stack is built from every path registered so far.
                    m_resources = new Calbelia.Resources.ResourceStack(rootNameSpace, name, rootDir, m_relPaths.ToArray());
                    // Clearing the list makes loading happen only once; a second call sees null
                    // and throws on Count.
                    m_relPaths = null;
                }
            }
        }
    }
}
