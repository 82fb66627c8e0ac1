/*
 * Maps an ObjectContribution element, which groups actions under an object class, between an
 * Extension and its Action items. Fill links it to its extension and then fills each action, and
 * Unfill reverses this. Validate, Hook and Plug pass through to every action. Validate also
 * requires an ObjectClass everywhere except on the automation point.
 */
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System;
    using System.Xml.Serialization;
    using Diagnostics.DesignByContract;

    [Serializable()]
    [XmlRoot(Namespace=Constants.Manifest.NameSpace,ElementName=Constants.ObjectContribution.Element)]
    public class ObjectContribution
    {
        public ObjectContribution()
        {
            m_objectClass = Constants.ObjectContribution.ObjectClassAttributeDefault;
            m_adaptable = false;        
        }

        [XmlAttribute(AttributeName=Constants.ObjectContribution.ObjectClassAttribute,Namespace=Constants.Manifest.NameSpace)]
        public string ObjectClass
        { get { return m_objectClass; } set { m_objectClass = value; } }

        [XmlAttribute(AttributeName=Constants.ObjectContribution.AdaptableAttribute,Namespace=Constants.Manifest.NameSpace)]
        public bool Adaptable
        { get { return m_adaptable; } set { m_adaptable = value; } }
		
        [XmlElement(ElementName=Constants.Action.Element,Namespace=Constants.Manifest.NameSpace)]
        public Action[] Actions
        { 
            get 
            {
                if (m_actions != null)
                    return m_actions;
                return new Action[]{};
            }
            set 
            { m_actions = value; }
        }
		
        /// <summary>
        /// Private alias that returns the same field as Extension.
        /// </summary>
        [XmlIgnore()]
        Extension Parent
        { get { return m_parent; } }
		
        [XmlIgnore()]
        public Extension Extension
        { get { return m_parent; } }

        /// <summary>
        /// Throws until Fill has linked the parent extension.
        /// </summary>
        [XmlIgnore()]
        public Manifest Manifest
        { get { return Extension.Manifest; } }

        //
        // Management
        //

        internal void Fill(Extension parent)
        {
            m_parent = parent;
            Require.IsNotNull(Actions, "Actions");
            foreach (Action action in Actions)
                action.Fill(this);
        }
        
        internal void Unfill()
        {
            m_parent = null;
            Require.IsNotNull(Actions, "Actions");
            foreach (Action action in Actions)
                action.Unfill();
        }

        internal bool Validate(IManifestValidationHandler validationHandler)
        {
            bool isValid = true;
            // An ObjectClass left at the sentinel is allowed only on the automation point.
            // Elsewhere the error is logged and validation stops without checking the actions; for
            // example, Point "Menus" with no ObjectClass attribute fails here.
            if (Extension.Point != Constants.PlugIn.AutomationExtensionPoint && ObjectClass == Constants.ObjectContribution.ObjectClassAttributeDefault)
            {
                Platform.Instance.LogMessage(true, String.Format("Plug-ins : ObjectContribution for '{0}' extension must specify an ObjectClass", Extension.Point));
                return false;
            }
            // Uses &= so checking continues after a failing action and every action reports.
            foreach (Action action in Actions)
                isValid &= action.Validate(validationHandler);
            return isValid;
        }           

        internal void Hook()
        {
            foreach (Action action in Actions)
                action.Hook();
        }

        internal void Plug()
        {
            foreach (Action action in Actions)
                action.Plug();
        }

        private string m_objectClass;
        private bool m_adaptable;
        private Action[] m_actions;
        private Extension m_parent;
    }
}
