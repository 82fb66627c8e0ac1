/*
 * Maps a Library element, which names one file of the plug-in. Validate checks that the file
 * exists in the plug-in directory, and Plug adds it to the proxy's search path. Both reach the
 * plug-in info through Runtime and Manifest, so Fill must have run first.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.Library.Element)]
    public class Library
    {
        public Library()
        {
            m_name = Constants.Library.NameAttributeDefault;
        }

        //
        // Definition
        //

        [XmlAttribute(AttributeName=Constants.Library.NameAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Name
        { get { return m_name; } set { m_name = value; } }

        [XmlIgnore()]
        public Runtime Runtime
        { get { return m_parent; } }

        [XmlIgnore()]
        public Manifest Manifest
        { get { return Runtime.Manifest; } }

        //
        // Management
        //

        internal void Fill(Runtime parent)
        { m_parent = parent; }

        internal void Unfill()
        { m_parent = null; }

        //
        // Platform
        //

        internal bool Validate(IManifestValidationHandler validationHandler)
        {
            // Plain concatenation with no separator, so Directory must end with one:
            // C:\PlugIns\Foo\ plus Foo.dll gives C:\PlugIns\Foo\Foo.dll.
            string libraryPath = Manifest.PlugInInfo.Directory + Name;
            return File.Exists(libraryPath);
        }

        internal void Hook()
        { }

        internal void Plug()
        {
            // Requires the proxy to be set on the plug-in info already.
            Manifest.PlugInInfo.PlugInProxy.AppendToSearchPath(Name);
        }

        private string m_name;
        private Runtime m_parent;
    }
}
