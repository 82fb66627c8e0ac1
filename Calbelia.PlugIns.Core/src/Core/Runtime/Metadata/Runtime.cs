/*
 * Maps the Runtime element of a manifest, which lists the library files a plug-in ships. Fill and
 * Unfill link and unlink each library to this node. Validate requires every library file to exist,
 * and Plug adds each one to the proxy's search path in manifest order.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.Xml.Serialization;
    using Calbelia.Diagnostics.DesignByContract;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.Runtime.Element)]
    public class Runtime
    {
        //
        // Definition
        //

        [XmlElement(ElementName=Constants.Library.Element,Namespace=Constants.Manifest.NameSpace)]
        public Library[] Libraries
        { 
            // Never null; an empty array stands in when no Library elements were read.
            get
            {
                if (m_libraries != null)
                    return m_libraries;
                return new Library[]{};
            }
            set
            { m_libraries = value; } 
        }
		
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
            Require.IsNotNull(Libraries, "Libraries");
            foreach (Library library in Libraries)
                library.Fill(this);
        }

        internal void Unfill()
        { 
            m_parent = null;
            Require.IsNotNull(Libraries, "Libraries");
            foreach (Library library in Libraries)
                library.Unfill();
        }

        //
        // Platform
        //

        internal bool Validate(IManifestValidationHandler validationHandler)
        {
            // Uses &= so every library file is checked instead of stopping at the first one that
            // is missing.
            bool isValid = true;
            foreach (Library library in Libraries)
                isValid &= library.Validate(validationHandler);
            return isValid;
        }

        internal void Hook()
        {
            foreach (Library library in Libraries)
                library.Hook();
        }

        internal void Plug()
        {
            foreach (Library library in Libraries)
                library.Plug();
        }

        private Library[] m_libraries;
        private Manifest m_parent;
    }
}
