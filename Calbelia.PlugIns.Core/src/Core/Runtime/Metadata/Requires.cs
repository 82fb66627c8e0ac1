/*
 * Maps the Requires element of a manifest: at most one Application the plug-in depends on, and any
 * number of imported plug-ins. Fill links the application and then the imports to this node, and
 * Unfill undoes it. Validate, Hook and Plug visit the application first, then each import.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.Xml.Serialization;
    using Calbelia.Diagnostics.DesignByContract;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.Requires.Element)]
    public class Requires
    {
        //
        // Definition
        //

        [XmlElement(ElementName=Constants.Import.Element,Namespace=Constants.Manifest.NameSpace)]
        public Import[] Imports
        { 
            get
            {
                if (m_imports != null)
                    return m_imports;
                return new Import[]{};
            }
            set
            { m_imports = value; } 
        }
		
        /// <summary>
        /// Optional; it is null when the element is absent, and every method checks for that.
        /// </summary>
        [XmlElement(ElementName=Constants.Application.Element,Namespace=Constants.Manifest.NameSpace)]
        public Application Application
        { get { return m_application; } set { m_application = value; } }
		
        [XmlIgnore()]
        Manifest Parent
        { get { return m_parent; } }

        [XmlIgnore()]
        public Manifest Manifest
        { get { return m_parent; } }

        //
        // Management
        //

        internal void Fill(Manifest parent)
        {
            m_parent = parent;
            if (m_application != null)
                m_application.Fill(this);
            Require.IsNotNull(Imports, "Imports");
            foreach (Import import in Imports)
                import.Fill(this);
        }

        internal void Unfill()
        { 
            m_parent = null;
            if (m_application != null)
                m_application.Unfill();
            Require.IsNotNull(Imports, "Imports");
            foreach (Import import in Imports)
                import.Unfill();
        }

        /// <summary>
        /// Stops at the first failure, unlike Runtime and Extension. Once the application check
        /// fails, no import is validated.
        /// </summary>
        internal bool Validate(IManifestValidationHandler validationHandler)
        {
            if (m_application != null && !m_application.Validate(validationHandler))
                return false;
            foreach (Import import in Imports)
                if (!import.Validate(validationHandler))
                    return false;
            return true;
        }

        internal void Hook()
        {
            if (m_application != null)
                m_application.Hook();
            foreach (Import import in Imports)
                import.Hook();
        }

        /// <summary>
        /// Import.Plug can plug the imported plug-ins through the platform, so they are plugged
        /// during this call, after the application step.
        /// </summary>
        internal void Plug()
        {
            if (m_application != null)
                m_application.Plug();
            foreach (Import import in Imports)
                import.Plug();
        }

        private Import[] m_imports;
        private Application m_application;
        private Manifest m_parent;
    }
}
