/*
 * Holds an HTML string and writes it as CDATA inside nested Html and Data elements when it is
 * serialized as outline content.
 */
using System.Xml;

namespace Calbelia.ApplicationInterfacers
{
    public class MicrosoftOneNoteHtml : MicrosoftOneNoteObject
    {
        private string              m_html = string.Empty;

        public MicrosoftOneNoteHtml(string html)
        {
            m_html = html;
        }

        override protected void DoWriteInXmlStream(XmlTextWriter writer)
        {
        }

        override protected void DoWriteInXmlStreamForOutlineObject(XmlTextWriter writer)
        {
            writer.WriteStartElement("Html");
            writer.WriteStartElement("Data");
            // The markup goes in without escaping, and WriteCData throws if the text contains the
            // sequence ]]>.
            writer.WriteCData(m_html);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

    }
}
