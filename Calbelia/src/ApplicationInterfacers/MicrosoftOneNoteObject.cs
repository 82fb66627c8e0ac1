/*
 * Base type for objects written to an XML stream, each with a random GUID fixed at construction
 * and an x/y position. WriteInXmlStream writes an Object element holding the braced guid and a
 * Position child, and lets the subclass add its content before the element closes.
 * WriteInXmlStreamForOutlineObject hands the writing entirely to the subclass.
 */
using System;
using System.Xml;

namespace Calbelia.ApplicationInterfacers
{
    public abstract class MicrosoftOneNoteObject
    {
        private uint                    m_x = 0;
        private uint                    m_y = 0;
        /// <summary>
        /// A new value for each instance, so two objects built from the same data still get
        /// different ids.
        /// </summary>
        private Guid                    m_guid = Guid.NewGuid();

        public MicrosoftOneNoteObject ()
        {
        }

        public MicrosoftOneNoteObject (uint x, uint y)
        {
            m_x = x;
            m_y = y;
        }

        public Guid Guid
        {
            get { return m_guid; }
        }
        public uint X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public uint Y
        {
            get { return m_y; }
            set { m_y = value; }
        }
        public void WriteInXmlStream(XmlTextWriter writer)
        {
            // Guid.ToString() gives the hyphenated form without braces, so the braces are added
            // here.
            string guid = "{" + m_guid.ToString() + "}";
            writer.WriteStartElement("Object");
            writer.WriteAttributeString("guid", guid);

            writer.WriteStartElement("Position");
            writer.WriteAttributeString("x", m_x.ToString());
            writer.WriteAttributeString("y", m_y.ToString());
            writer.WriteEndElement();

            // This runs after Position is closed and before Object closes, so anything the
            // subclass writes goes inside Object, after Position.
            DoWriteInXmlStream(writer);

            writer.WriteEndElement();
        }

        public void WriteInXmlStreamForOutlineObject(XmlTextWriter writer)
        {
            DoWriteInXmlStreamForOutlineObject(writer);
        }

        protected abstract void DoWriteInXmlStream(XmlTextWriter writer);
        protected abstract void DoWriteInXmlStreamForOutlineObject(XmlTextWriter writer);

    }
}
