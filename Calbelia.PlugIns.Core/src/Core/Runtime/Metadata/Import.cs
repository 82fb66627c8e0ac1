/*
 * Maps an Import element, which names another plug-in this one depends on. Its only active step is
 * Plug, which plugs the named plug-in through the platform's registry if that plug-in is not
 * plugged yet. Fill links the parent Requires.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.Xml.Serialization;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.Import.Element)]
    public class Import
    {
        public Import()
        {
            m_plugIn = Constants.Import.PlugInAttributeDefault;
        }

        //
        // Definition
        //

        [XmlAttribute(AttributeName=Constants.Import.PlugInAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string PlugIn
        { get { return m_plugIn; } set { m_plugIn = value; } }
		
        [XmlIgnore()]
        public Requires Requires
        { get { return m_parent; } }

        [XmlIgnore()]
        public Manifest Manifest
        { get { return Requires.Manifest; } }

        //
        // Management
        //

        internal void Fill(Requires parent)
        { m_parent = parent; }

        internal void Unfill()
        { m_parent = null; }

        //
        // Platform
        //

        internal bool Validate(IManifestValidationHandler validationHandler)
        { return true; }

        internal void Hook()
        { }
            
        internal void Plug() 
        {
            // The Plugged check stops a plug-in that several others import from being plugged more
            // than once.
            if (Platform.Instance.PlugInRegistry[PlugIn].Plugged)
                return;
            Platform.Instance.PlugPlugIn(Platform.Instance.PlugInRegistry[PlugIn]);
        }

        private string m_plugIn;
        private Requires m_parent;
    }
}
