/*
 * Holds one plug-in's manifest as read from XML and drives it through its life-cycle phases. Fill,
 * Unfill, Validate, Hook and Plug each visit Runtime, then Requires, then every Extension in array
 * order, skipping Runtime or Requires when they are null. Hook and Plug also reach into the owning
 * PlugInInfo, so that link must be set before either is called. Plug also needs a proxy on that
 * info.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.Xml.Serialization;
    using Calbelia.Diagnostics.DesignByContract;

    /// <summary>
    /// Root of a plug-in description file; Fill links each child to its parent after
    /// deserialization and Unfill clears those links before saving.
    /// </summary>
    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.PlugIn.Element)]
    public class Manifest
    {
        /// <summary>
        /// XmlSerializer builds the object through this parameterless constructor, so any attribute
        /// missing from the XML keeps these defaults. Runtime, Requires, the extension array,
        /// PlugInInfo and Path stay null until assigned.
        /// </summary>
        public Manifest()
        {
            m_id = Constants.PlugIn.IdAttributeDefault;
            m_descriptionId = Constants.PlugIn.DescriptionAttributeDefault;
            m_version = Constants.PlugIn.VersionAttributeDefault;
            m_manufacturer = Constants.PlugIn.ManufacturerAttributeDefault;
            m_class = Constants.PlugIn.ClassAttributeDefault;
            m_generic = false;
        }   

        //
        // Definition
        //

        [XmlAttribute(AttributeName=Constants.PlugIn.IdAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Id
        { get { return m_id; } set { m_id = value;} }

        [XmlAttribute(AttributeName=Constants.PlugIn.DescriptionAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string DescriptionId
        { get { return m_descriptionId; } set { m_descriptionId = value; } }

        [XmlAttribute(AttributeName=Constants.PlugIn.VersionAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Version
        { get { return m_version; } set { m_version = value; } }

        [XmlAttribute(AttributeName=Constants.PlugIn.ManufacturerAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Manufacturer
        { get { return m_manufacturer; } set { m_manufacturer = value; } }
		
        [XmlAttribute(AttributeName=Constants.PlugIn.ClassAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Class
        { get { return m_class; } set { m_class = value; } }
		
        [XmlAttribute(AttributeName=Constants.PlugIn.GenericAttribute,Namespace=Constants.Manifest.NameSpace)]
        public bool Generic
        { get { return m_generic; } set { m_generic = value; } }
		
        [XmlElement(ElementName=Constants.Runtime.Element,Namespace=Constants.Manifest.NameSpace)]
        public Runtime Runtime
        { get { return m_runtime; } set { m_runtime = value; } }
		
        [XmlElement(ElementName=Constants.Requires.Element,Namespace=Constants.Manifest.NameSpace)]
        public Requires Requires
        { get { return m_requires; } set { m_requires = value; } }
		
        /// <summary>
        /// The getter never returns null: when the field is null it returns a fresh empty array on
        /// each call. The field itself stays null, and Fill, Unfill, Validate, Hook and Plug read
        /// the field directly.
        /// </summary>
        [XmlElement(ElementName=Constants.Extension.Element,Namespace=Constants.Manifest.NameSpace)]
        public Extension[] Extensions
        { 
            get
            {
                if (m_extensions != null)
                    return m_extensions;
                return new Extension[]{};
            }
            set
            { m_extensions = value; } 
        }

        /// <summary>
        /// Set after loading rather than read from XML, as XmlIgnore keeps it out of serialization.
        /// </summary>
        [XmlIgnore()]
        public PlugInInfo PlugInInfo
        { get { return m_plugInInfo; } set { m_plugInInfo = value; } }

        [XmlIgnore()]
        public string Path
        { get { return m_path; } set { m_path = value; } }

        /// <summary>
        /// Looks up DescriptionId in the owning plug-in's resources, so PlugInInfo must be set
        /// first.
        /// </summary>
        [XmlIgnore()]
        public string Description
        { get { return m_plugInInfo.Resources.GetString(m_descriptionId); } }

        //
        // Management
        //

        public void Fill()
        {
            // Checks the raw field rather than the property, so a manifest with no Extension
            // elements fails here.
            Require.IsNotNull(m_extensions, "m_extensions");
            if (Runtime != null)
                Runtime.Fill(this);
            if (Requires != null)
                Requires.Fill(this);
            foreach (Extension extension in m_extensions)
                extension.Fill(this);
        }

        /// <summary>
        /// Reverses Fill in the same child order, with the same non-null requirement on the
        /// extension array.
        /// </summary>
        public void Unfill()
        {
            Require.IsNotNull(m_extensions, "m_extensions");
            if (Runtime != null)
                Runtime.Unfill();
            if (Requires != null)
                Requires.Unfill();
            foreach (Extension extension in m_extensions)
                extension.Unfill();
        }

        //
        // Platform
        //

        public bool Validate()
        { return Validate(new ManifestValidationHandler()); }

        /// <summary>
        /// The result is the AND of the handler's pre-check and every child's result. A failing
        /// child does not stop later children from being checked, so the handler sees every child.
        /// For example, Runtime true, Requires false and one extension true give false.
        /// </summary>
        public bool Validate(IManifestValidationHandler validationHandler)
        {
            // The handler may veto validation before any child is checked; OnManifestValidated
            // runs in every case, even on exceptions.
            bool isValid = true;
            try
            {
                isValid &= validationHandler.OnManifestValidating(this);
                // This early return still passes through the finally block, so the handler is told
                // the manifest failed.
                if (!isValid)
                    return isValid;
                
                if (Runtime != null)
                    isValid &= Runtime.Validate(validationHandler);
                if (Requires != null)
                    isValid &= Requires.Validate(validationHandler);
                foreach (Extension extension in m_extensions)
                    isValid &= extension.Validate(validationHandler);
                return isValid;
            }
            finally
            {
                // If a child throws, isValid holds only the results gathered before the exception.
                validationHandler.OnManifestValidated(this, isValid);
            }
        }

        public void Hook()
        {
            // Resources are loaded here; before Hook, Description on this manifest fails and
            // Application.Description returns the raw identifier.
            m_plugInInfo.LoadResources();
            if (Runtime != null)
                Runtime.Hook();
            if (Requires != null)
                Requires.Hook();
            foreach (Extension extension in m_extensions)
                extension.Hook();
        }

        public void Plug()
        {
            // Libraries and imports are added first, as the class may need them; the proxy must
            // load the assembly before the class check.
            if (Runtime != null)
                Runtime.Plug();
            if (Requires != null)
                Requires.Plug();
            // The assembly has to be loaded before ClassExists can find the class in it.
            PlugInInfo.PlugInProxy.Load();
            bool exist = PlugInInfo.PlugInProxy.ClassExists(Class);
            // The class check comes before the extension loop, so a failing check leaves every
            // extension unplugged.
            Require.IsTrue(exist, String.Format("Plug-ins : could not find class {0}", Class), typeof(NoValidClassException));
			foreach (Extension extension in m_extensions)
				extension.Plug();
			// Called last, after all extensions are plugged.
			PlugInInfo.PlugInProxy.AppendToSearchPath();
			Platform.Instance.LogMessage(false, String.Format("Plug-ins : '{0}' plugged", Id));
		}

        private string m_id;
        private string m_descriptionId;
        private string m_version;
        private string m_manufacturer;
        private string m_class;
        private bool m_generic;
        private Runtime m_runtime;
        private Requires m_requires;
        /// <summary>
        /// Stays null when set to null or never assigned, which the Extensions getter hides but the
        /// phase methods do not.
        /// </summary>
        private Extension[] m_extensions;
        private PlugInInfo m_plugInInfo;
        private string m_path;
    }
}
