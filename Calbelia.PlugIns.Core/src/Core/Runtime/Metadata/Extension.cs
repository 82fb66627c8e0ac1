/*
 * Maps an Extension element: a contribution point name, the application it targets and the object
 * contributions under it. Fill and Unfill link and unlink the tree below it. Validate, Hook and
 * Plug pass through to each contribution only when IsCandidate says the extension applies to the
 * running platform.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.Xml.Serialization;
    using Calbelia.Diagnostics.DesignByContract;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.Extension.Element)]
    public class Extension
    {
        public Extension()
        {
            m_point = Constants.Extension.PointAttributeDefault;
            m_applicationId = Constants.Extension.ApplicationIdAttributeDefault;
        }

        //
        // Definition
        //

        [XmlAttribute(AttributeName=Constants.Extension.PointAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string Point
        { get { return m_point; } set { m_point = value; } }

        [XmlAttribute(AttributeName=Constants.Extension.ApplicationIdAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string ApplicationId
        { get { return m_applicationId; } set { m_applicationId = value; } }

        /// <summary>
        /// The getter never returns null. With no contribution elements it returns a new empty
        /// array, so loops need no null check, but anything stored in that array is not kept.
        /// </summary>
        [XmlElement(ElementName=Constants.ObjectContribution.Element,Namespace=Constants.Manifest.NameSpace)]
        public ObjectContribution[] ObjectContributions
        {
            get
            {
                if (m_objectContributions != null)
                    return m_objectContributions;
                return new ObjectContribution[]{};
            }
            set
            { m_objectContributions = value; }
        }

        [XmlIgnore()]
        public Manifest Manifest
        { get { return m_parent; } }

        //
        // Management
        //

        internal void Fill(Manifest parent)
        {
            // The parent is set before the children are filled, because their Manifest lookups go
            // through this extension.
            m_parent = parent;
            Require.IsNotNull(ObjectContributions, "ObjectContributions");
            foreach (ObjectContribution objectContribution in ObjectContributions)
                objectContribution.Fill(this);
        }

        internal void Unfill()
        {
            m_parent = null;
            Require.IsNotNull(ObjectContributions, "ObjectContributions");
            foreach (ObjectContribution objectContribution in ObjectContributions)
                objectContribution.Unfill();
        }

        //
        // Platform
        //

        // Determines if this extension is part of the platform configuration.
        //
        internal bool IsCandidate
        { get { return Platform.Instance.ContainsApplicationId(ApplicationId) || Point == Constants.PlugIn.AutomationExtensionPoint; } }
		
        internal bool Validate(IManifestValidationHandler validationHandler)
        {
            // A non-candidate (another host's extension) has nothing to check here; Hook and Plug
            // skip it, so it must not make the whole manifest fail validation.
            if (!IsCandidate)
                return true;
            // Uses &= rather than stopping early, so every contribution is validated and logs its
            // own problems even after one has failed.
            bool isValid = true;
            foreach (ObjectContribution objectContribution in ObjectContributions)
                isValid &= objectContribution.Validate(validationHandler);
            return isValid;
        }

        internal void Hook()
        {
            if (!IsCandidate)
                return;
            foreach (ObjectContribution objectContribution in ObjectContributions)
                objectContribution.Hook();
        }

        internal void Plug()
        {
            if (!IsCandidate)
                return;
            // Contributions are plugged in the order they appear in the manifest.
            foreach (ObjectContribution objectContribution in ObjectContributions)
                objectContribution.Plug();
        }

        private string m_point;
        private string m_applicationId;
        private ObjectContribution[] m_objectContributions;
        /// <summary>
        /// Null before Fill and after Unfill; Manifest returns this field directly.
        /// </summary>
        private Manifest m_parent;
    }
}
