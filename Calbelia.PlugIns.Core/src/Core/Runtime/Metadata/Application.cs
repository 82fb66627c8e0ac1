/*
 * Maps the Application element of a manifest's Requires section and decides whether the host
 * application it names is present. Every attribute comes from XML, and the shared sentinel default
 * stands for an attribute that was left out. Fill links the parent Requires after loading and
 * Unfill clears it. Validate checks the registry or the file system, and Description resolves a
 * resource id through the manifest's plug-in info.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using Calbelia.Configuration;
    using Calbelia.Diagnostics.DesignByContract;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.Application.Element)]
    public class Application
    {
        /// <summary>
        /// Each attribute starts at its sentinel so Validate can tell which ones the XML supplied.
        /// </summary>
        public Application()
        {
            m_id = Constants.Application.IdAttributeDefault;
            m_registryPath = Constants.Application.RegistryPathAttributeDefault;
            m_filePath = Constants.Application.FilePathAttributeDefault;
            m_processPath = Constants.Application.ProcessPathAttributeDefault;
            m_descriptionId = Constants.Application.DescriptionAttributeDefault;
        }

        //
        // Identification
        //

        [XmlAttribute(AttributeName=Constants.Application.IdAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Id
        { get { return m_id; } set { m_id = value; } }
		
        [XmlAttribute(AttributeName=Constants.Application.RegistryPathAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string RegistryPath
        { get { return m_registryPath; } set { m_registryPath = value; } }

        [XmlAttribute(AttributeName=Constants.Application.FilePathAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string FilePath
        { get { return m_filePath; } set { m_filePath = value; } }

        [XmlAttribute(AttributeName=Constants.Application.ProcessPathAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string ProcessPath
        { get { return m_processPath; } set { m_processPath = value; } }
		
        [XmlAttribute(AttributeName=Constants.Application.DescriptionAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string DescriptionId
        { get { return m_descriptionId; } set { m_descriptionId = value; } }
		
        [XmlIgnore()]
        public Requires Requires
        { get { return m_parent; } }

        [XmlIgnore()]
        public Manifest Manifest
        { get { return Requires.Manifest; } }

        /// <summary>
        /// Looks the stored id up in the plug-in's resources. If the chain Requires, Manifest,
        /// PlugInInfo, Resources throws NullReferenceException, for example before Fill has run,
        /// the raw id is returned instead.
        /// </summary>
        [XmlIgnore()]
        public string Description
        {
            get
            {
                try
                {
                    return Manifest.PlugInInfo.Resources.GetString(m_descriptionId);
                }
                catch (NullReferenceException)
                {
                    return m_descriptionId;
                }
            }
        }

        //
        // Management
        //

        internal void Fill(Requires parent)
        { m_parent = parent; }

        internal void Unfill()
        { m_parent = null; }

        /// <summary>
        /// Checks only the first attribute, in the order RegistryPath, FilePath, ProcessPath, that
        /// differs from its default, and that result is final. If none is set, the application
        /// counts as installed. Each check logs what it found.
        /// </summary>
        internal bool Validate(IManifestValidationHandler validationHandler)
        {
            IConfiguration registry = new Calbelia.Configuration.Registry.RegistryManager();
            if (RegistryPath != Constants.Application.RegistryPathAttributeDefault)
            {
                bool installed = registry.ContainsKey(RegistryPath);
                Platform.Instance.LogMessage(false, String.Format("Plug-ins : RegistryPath '{0}', installed '{1}'", RegistryPath, installed));
                return installed;
            }
            if (FilePath != Constants.Application.FilePathAttributeDefault)
            {
                // Environment variables are expanded before File.Exists, so a value like
                // %ProgramFiles%\App\app.exe is tested against the real folder.
                string path = Environment.ExpandEnvironmentVariables(FilePath);
                bool installed = File.Exists(path);
                Platform.Instance.LogMessage(false, String.Format("Plug-ins : FilePath '{0}', installed '{1}'", path, installed));
                return installed;
            }
            if (ProcessPath != Constants.Application.ProcessPathAttributeDefault)
            {
                // ProcessPath names a registry value rather than a file. The path is read from
                // that value, with the sentinel as fallback, then expanded and tested the same way
                // as FilePath.
                string fullPath = registry.GetString(ProcessPath, Constants.Application.ProcessPathAttributeDefault);
                string path = Environment.ExpandEnvironmentVariables(fullPath);
                bool installed = File.Exists(path);
                Platform.Instance.LogMessage(false, String.Format("Plug-ins : ProcessPath '{0}', installed '{1}'", path, installed));
                return installed;
            }
            return true;
        }

        internal void Hook()
        { }

        //
        // Service
        //

        internal void Plug()
        { }

        private string m_id;
        private string m_registryPath;
        private string m_filePath;
        private string m_processPath;
        private string m_descriptionId;
        /// <summary>
        /// Set by Fill and null until then, so Manifest and Description depend on Fill having run.
        /// </summary>
        private Requires m_parent;
    }
}
