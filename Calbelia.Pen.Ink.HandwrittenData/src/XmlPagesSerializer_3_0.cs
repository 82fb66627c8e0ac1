/*
 * Moves the pages list to the 3.0 page format by overriding only the two page factories; list
 * walking, the count attribute and the Pages tags stay inherited from the 2.0 class.
 */
#pragma warning disable
using System.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	internal class XmlPagesSerializer_3_0 : XmlPagesSerializer_2_0
	{
		public XmlPagesSerializer_3_0 (XmlTextReader reader)
			:base(reader)
		{}
		
		public XmlPagesSerializer_3_0 (XmlTextWriter writer)
			:base(writer)
		{}

        protected override XmlPageSerializer CreatePageReader()
        {
            return new XmlPageSerializer_3_0 ( this.m_reader );
        }

		protected override XmlPageSerializer CreatePageWriter()
		{
			return new XmlPageSerializer_3_0 ( this.m_writer );
		}
    }
}
