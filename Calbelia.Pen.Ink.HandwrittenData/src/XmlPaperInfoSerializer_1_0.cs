/*
 * Reads and writes a page's paper description as XML: a Paper element holding Identity, AreasInfo
 * and optional CustAttribs children. Read starts on the Paper start tag, walks forward, and hands
 * each known child element to a helper. Each helper consumes nodes up to its own closing tag, so
 * the calling loop resumes just past it, and nodes with other names are stepped over one at a
 * time. Write emits the same children in a fixed order. Numbers in both directions go through the
 * shared m_formatProvider. A bad single attribute is logged through t and keeps a default value,
 * while a bad copy number reaches the caller as an exception.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
    {
    using System;
    using System.Xml;
    using System.Globalization;
    using System.Drawing;
    using Calbelia.Diagnostics.Log;
    using Calbelia.Diagnostics.DesignByContract;

    /// <summary>
    /// A paper info serializer for version control from 1.0 to 1.1
    /// </summary>
    internal class XmlPaperInfoSerializer_1_0 : XmlPaperInfoSerializer
        {
        #region Public Methods

        /// <summary>
        /// Reading instance: the reader is handed to the base class, and Read expects it to be
        /// positioned on the Paper start tag.
        /// </summary>
        public XmlPaperInfoSerializer_1_0(XmlTextReader reader)
            : base(reader)
            { }

        /// <summary>
        /// Writing instance: Write opens and closes the Paper element itself, so the writer only
        /// needs to be where that element belongs.
        /// </summary>
        public XmlPaperInfoSerializer_1_0(XmlTextWriter writer)
            : base(writer)
            { }

        /// <summary>
        /// Read and populate a page by deserializing an XMLTextReader
        /// </summary>
        /// <param name="page">The page to populate</param>
        public override void Read(IPage page)
            {
            // The reader must sit on the Paper start element, not on its end tag or on an
            // attribute; each Read helper below makes the same demand for its own element.
            Require.IsTrue(m_reader != null);
            Require.AreEqual(XmlTags.PaperNode.Name, m_reader.Name);
            Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool ContinueLooping = true;

            // <Paper>
            if (!m_reader.IsEmptyElement) // make sure we have a node with a close tag
                {
                // Each pass reads one node. The loop ends at end of input or at the first later
                // node named Paper, which in well-formed input is </Paper>. For <Paper/> the loop
                // is skipped and the page is left unchanged.
                while ( ContinueLooping && m_reader.Read() )
                    {
                    switch (m_reader.Name)
                        {
                        case XmlTags.PaperNode.IdentityNode.Name:
                            // Only a start tag opens a helper; an end tag with the same name is
                            // passed over.
                            if(m_reader.NodeType == XmlNodeType.Element)
                                ReadIdentityNode(page);
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.Name:
                            if(m_reader.NodeType == XmlNodeType.Element)
                                ReadAreasInfoNode(page);
                            break;
                        case XmlTags.PaperNode.CustAttribsNode.Name:
                            if(m_reader.NodeType == XmlNodeType.Element)
                                ReadCustAttribsNode(page.CustomAttributes);
                            break;
                        // Reaching this name ends the loop with the reader on </Paper>, and the
                        // caller moves on from there.
                        case XmlTags.PaperNode.Name:
                            ContinueLooping = false;
                            break;
                        }
                    }
                } // </Paper>
            }

        /// <summary>
        /// Serialize a page using an XmlTextWriter
        /// </summary>
        /// <param name="page">The page to serialize</param>
        public override void Write(IPage page)
            {
            // Elements are written in the order Identity, AreasInfo, CustAttribs, while Read
            // accepts them in any order.
            Require.IsTrue(m_writer != null);
            // <Paper>
            m_writer.WriteStartElement(XmlTags.PaperNode.Name);

            WriteIdentityNode(page);
            WriteAreasInfoNode(page);
            // Nothing is written here when the page has no custom attributes.
            WriteCustAttribsNode(page.CustomAttributes);

            m_writer.WriteEndElement(); // </Paper>
            }


        #endregion // public

        #region Read node methods


        /// <summary>
        /// Read and populate a page's identifying information from XmlTextReader
        /// </summary>
        /// <param name="page">the page to populate</param>
        protected void ReadIdentityNode(IPage page)
            {
            Require.AreEqual(XmlTags.PaperNode.IdentityNode.Name, m_reader.Name);
            Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool ContinueLooping = true;
            // <Identity>
            if(!m_reader.IsEmptyElement) // make sure we have a node with a close tag
                {
                // Each known child is read with ReadString, which takes the child's text and
                // leaves the reader on the child's end tag, so the next Read steps past it.
                // Because of this, the cases need no node-type test.
                while (ContinueLooping && m_reader.Read())
                    {
                    switch(m_reader.Name)
                        {
                        case XmlTags.PaperNode.IdentityNode.AddressNode.Name:
                            page.Address = m_reader.ReadString();
                            break;
                        case XmlTags.PaperNode.IdentityNode.PenIdNode.Name:
                            page.PenId = m_reader.ReadString();
                            break;
                        case XmlTags.PaperNode.IdentityNode.CopyNbNode.Name:
                            // The CopyNb text is converted to an int by ReadCopyNumberNode.
                            page.CopyNumber = ReadCopyNumberNode();
                            break;
                        case XmlTags.PaperNode.IdentityNode.IoLocalGuidNode.Name:
                            page.IoLocalGuid = m_reader.ReadString();
                            break;
                        case XmlTags.PaperNode.IdentityNode.Name:
                            ContinueLooping = false;
                            break;
                        }
                    }
                } // </Identity>
            }

        /// <summary>
        /// Read the page copy number from XmlTextReader
        /// </summary>
        /// <returns>the copy number, 0 for an empty node</returns>
        protected virtual int ReadCopyNumberNode()
            {
            // <CopyNb/> gives 0 and the reader does not move. Otherwise the text is parsed with
            // m_formatProvider, so "3" gives 3. Text that is not an int, including the empty text
            // of <CopyNb></CopyNb>, makes Convert throw, and nothing here catches it.
            return (!m_reader.IsEmptyElement) 
                ? Convert.ToInt32(m_reader.ReadString(), m_formatProvider) 
                : (0);
            }

        /// <summary>
        /// Read and populate Areas from XmlTextReader
        /// </summary>
        /// <param name="page">the page to populate</param>
        protected void ReadAreasInfoNode(IPage page)
            {
            Require.AreEqual(XmlTags.PaperNode.AreasInfoNode.Name, m_reader.Name);
            Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool ContinueLooping = true;

            // <AreasInfo>
            if (!m_reader.IsEmptyElement) // make sure we have a node with a close tag
                {
                // The children are looped over until </AreasInfo>, and each AreaInfo start tag
                // passes one new Area to page.Areas.Add.
                while ( ContinueLooping && m_reader.Read() )
                    {
                    switch (m_reader.Name) // the node name
                        {
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name:
                            if(m_reader.NodeType == XmlNodeType.Element)
                                ReadAreaInfoNode(page);
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.Name:
                            ContinueLooping = false;
                            break;
                        }
                    }
                } // </AreasInfo>
            }

        /// <summary>
        /// Read an area from XmlTextReader and add it to the page
        /// </summary>
        /// <param name="page">the object to populate</param>
        protected void ReadAreaInfoNode(IPage page)
            {
            // <AreaInfo attributes* />
            Require.AreEqual(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name, m_reader.Name);
            Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            // attributes
            int top = 0;
            // An attribute that is missing or fails to parse keeps its default here, so the area
            // is still built, with 0 or an empty string in that place.
            int left = 0;
            string name = string.Empty;
            int height = 0;
            int width = 0;
            string strType = string.Empty;

            // for empty element
            bool myEmptyElement = m_reader.IsEmptyElement;

            // IsEmptyElement was captured above because, once MoveToAttribute puts the reader on
            // an attribute, it no longer reports the element's state. Positions 0 to 5 are matched
            // by name, so attribute order does not matter. A seventh attribute, such as the last
            // one written by WriteAreaInfoNode, is never visited. With fewer than six attributes,
            // MoveToAttribute throws for each missing position, and the outer catch logs the
            // index, e.g. AreaInfo.Attribute[4].
            for (int i = 0; i < 6; i++) // 6 known attributes
                {
                try
                    {
                    m_reader.MoveToAttribute(i);

                    switch (m_reader.Name)
                        {
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TopAttribute.Name:
                            // A value that is not an int is logged under the attribute's name and
                            // top stays 0; the other numeric cases behave the same way.
                            try { top = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.ErrorId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LeftAttribute.Name:
                            try { left = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.ErrorId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.NameAttribute.Name:
                            try { name = m_reader.Value; }
                            catch (Exception e) { t.ErrorId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.WidthAttribute.Name:
                            try { width = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.ErrorId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.HeightAttribute.Name:
                            try { height = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.ErrorId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TypeAttribute.Name:
                            try { strType = m_reader.Value; }
                            catch (Exception e) { t.ErrorId(m_reader.Name, e); }
                            break;
                        }
                    }
                catch (Exception e)
                    {
                    t.ErrorId(string.Format("{0}.Attribute[{1}]", XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name, i), e);
                    }
                }
            // Rectangle takes x, y, width, height, so left and top become X and Y: top=10, left=5,
            // width=100, height=40 gives X=5, Y=10, Right=105, Bottom=50. The area is built before
            // its children are read so that its custom attributes can be added to it.
            Area area = new Area(name, strType, new Rectangle(left, top, width, height));
            // go to </AreaInfo>
            if (!myEmptyElement) // if not a final node
                {
                // Read moves from the current attribute to the first node after the AreaInfo start
                // tag. For <AreaInfo .../> this loop is skipped, since there is no end tag to
                // find.
                bool ContinueLooping = true;

                while ( ContinueLooping && m_reader.Read() ) // read until </AreaInfo>
                    {
                    switch (m_reader.Name) // node name
                        {
                        // This matches the CustAttribs name under AreaInfoNode, while
                        // ReadCustAttribsNode checks against PaperNode's; both are "CustAttribs",
                        // so the two constants must stay equal.
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.CustAttribsNode.Name:
                            if(m_reader.NodeType == XmlNodeType.Element)
                                ReadCustAttribsNode(area.CustomAttributes);
                            break;
                        case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name:
                            ContinueLooping = false;
                            break;
                        }
                    }
                } // </AreaInfo>
            // The area is added only after its children are read, and it is added even when every
            // attribute failed.
            page.Areas.Add(area);
            }

        /// <summary>
        /// Read CustomAttributes from XmlTextReader
        /// </summary>
        /// <param name="custAttribs">the custom attribute collection to populate</param>
        protected void ReadCustAttribsNode(ICustomAttributeSet custAttribs)
            {
            // <CustAttribs>
            Require.AreEqual(XmlTags.PaperNode.CustAttribsNode.Name, m_reader.Name);
            Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool ContinueLooping = true;

            if (!m_reader.IsEmptyElement) // make sure we have a node with a close tag
                {
                // Each CustAttrib start tag yields one name/value pair for custAttribs.Add; a pair
                // whose attributes are missing is added with empty strings.
                while (ContinueLooping && m_reader.Read())
                    {
                    switch (m_reader.Name)
                        {
                        case XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name:
                            if(m_reader.NodeType == XmlNodeType.Element)
                                {
                                string name;
                                string val;
                                ReadCustAttribNode(out name, out val);
                                custAttribs.Add(name, val);
                                }
                            break;
                        case XmlTags.PaperNode.CustAttribsNode.Name:
                            ContinueLooping = false;
                            break;
                        }
                    }
                } // </CustAttribs>
            }

        /// <summary>
        /// Read a CustomAttribute name and value from XmlTextReader
        /// </summary>
        /// <param name="name">on output = the name of the custom attribute</param>
        /// <param name="val">on output = the value of the custom attribute</param>
        protected void ReadCustAttribNode(out string name, out string val)
            {
            // Both outputs start empty so each has a value even when its attribute is missing. The
            // method returns with the reader on an attribute, and the caller's next Read moves on
            // to the next node.
            name = string.Empty;
            val = string.Empty;
            // Positions 0 and 1 are matched by name, so name and value may come in either order. A
            // missing position is logged with its index, and any third attribute is ignored.
            for (int i = 0; i < 2; i++) // all custom attributes nodes have 2 attributes
                {
                try
                    {
                    m_reader.MoveToAttribute(i);
                    switch(m_reader.Name)
                        {
                        case XmlTags.PaperNode.CustAttribsNode.CustAttribNode.NameAttribute.Name:
                            name = m_reader.Value;
                            break;
                        case XmlTags.PaperNode.CustAttribsNode.CustAttribNode.ValueAttribute.Name:
                            val = m_reader.Value;
                            break;
                        }
                    }
                catch (Exception e)
                    {
                    t.ErrorId(string.Format("{0}.Attribute[{1}]", XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name, i), e);
                    }
                }
            }

        #endregion // read methods

        #region Write nodes methods

        /// <summary>
        /// Write page identifying information using XmlTextWriter
        /// </summary>
        /// <param name="page">the object to write</param>
        protected void WriteIdentityNode(IPage page)
            {
            // All four children are always written, in the order Address, PenId, CopyNb,
            // IoLocalGuid.
            m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.Name);

            m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.AddressNode.Name);
            m_writer.WriteString(page.Address);
            m_writer.WriteEndElement();

            m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.PenIdNode.Name);
            m_writer.WriteString(page.PenId);
            m_writer.WriteEndElement();

            m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.CopyNbNode.Name);
            // This is formatted with the same provider that ReadCopyNumberNode parses with, so the
            // number reads back unchanged.
            m_writer.WriteString(page.CopyNumber.ToString(m_formatProvider));
            m_writer.WriteEndElement();

            m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.IoLocalGuidNode.Name);
            m_writer.WriteString(page.IoLocalGuid);
            m_writer.WriteEndElement();

            m_writer.WriteEndElement();
            }

        /// <summary>
        /// Write page areas using XmlTextWriter
        /// </summary>
        /// <param name="page">the object to write</param>
        protected void WriteAreasInfoNode(IPage page)
            {
            // AreasInfo is written even when the page has no areas; Read then finds no AreaInfo
            // children and adds none.
            m_writer.WriteStartElement(XmlTags.PaperNode.AreasInfoNode.Name);

            // The foreach casts each item of page.Areas to Area. WriteAreaInfoNode is virtual, so
            // a subclass's override decides what each area element looks like.
            foreach (Area area in page.Areas)
                WriteAreaInfoNode(area);

            m_writer.WriteEndElement();
            }

        /// <summary>
        /// Write page area using an XmlTextWriter
        /// </summary>
        /// <param name="area">the area to write</param>
        protected virtual void WriteAreaInfoNode(IArea area)
            {
            // Bounds.Top and Bounds.Left are written as top and left, matching the Rectangle(left,
            // top, ...) that the reader builds, so a round trip keeps X and Y.
            m_writer.WriteStartElement(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name);
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TopAttribute.Name, area.Bounds.Top.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LeftAttribute.Name, area.Bounds.Left.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.NameAttribute.Name, area.Name);
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.WidthAttribute.Name, area.Bounds.Width.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.HeightAttribute.Name, area.Bounds.Height.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TypeAttribute.Name, area.Type);
            // The seventh attribute, last, is always "0"; ReadAreaInfoNode stops at position 5 and
            // never reads it.
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LastAttribute.Name, Convert.ToString(0, m_formatProvider));

            WriteCustAttribsNode(area.CustomAttributes);
            m_writer.WriteEndElement();
            }

        /// <summary>
        /// Write optional custom attributes using an XmlTextWriter
        /// </summary>
        /// <param name="custAttribs">the custom attributes to write</param>
        protected virtual void WriteCustAttribsNode(ICustomAttributeSet custAttribs)
            {
            // An empty set writes no element at all, so on reading the set is left untouched.
            if (custAttribs.Count > 0)
                {
                m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.Name);
                foreach (ICustomAttribute custAttrib in custAttribs)
                    {
                    // Custom attributes named "calbelia_recognition_result" are left out of 1.0
                    // output. The CustAttribs element is still written whenever Count is above
                    // zero, so a set that holds only that attribute gives an empty <CustAttribs/>.
                    if (custAttrib.Name != "calbelia_recognition_result")
                        {
                        m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name);
                        m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.NameAttribute.Name, custAttrib.Name);
                        m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.ValueAttribute.Name, custAttrib.Value);
                        m_writer.WriteEndElement();
                        }
                    }
                m_writer.WriteEndElement();
                }
            }

        #endregion // write nodes

        #region Protected members

        /// <summary>
        /// This is the culture for every number read or written here. Passing false turns off user
        /// overrides, so the machine's regional settings do not change the text.
        /// XmlPaperInfoSerializer_2_0 replaces it with the invariant culture.
        /// </summary>
        protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);

        /// <summary>
        /// This is the logger for attribute failures. It is created on first access and kept in the
        /// static m_t, so every instance of this class and of its subclasses shares one.
        /// </summary>
        protected static Calbelia.Diagnostics.Log.Log t
            {
            get
                {
                if (m_t == null)
                    return m_t = new Calbelia.Diagnostics.Log.Log();
                return m_t;
                }
            }

        protected static Calbelia.Diagnostics.Log.Log m_t = null;

        #endregion // protected

        #region Private members

        /// <summary>
        /// Xml tags description. Groups all static tags for this serializer.
        /// This helps us keeping clean and organized XmlNodeNames/AttributeNames
        /// </summary>
        internal class XmlTags
            {
            /// <summary>
            /// The nested classes mirror the element tree, so each constant is reached by its path;
            /// e.g. XmlTags.PaperNode.IdentityNode.AddressNode.Name is "Address".
            /// </summary>
            public class PaperNode
                {
                public const string Name = "Paper";

                public class IdentityNode
                    {
                    public const string Name = "Identity";

                    public class AddressNode
                        {
                        public const string Name = "Address";
                        }

                    public class PenIdNode
                        {
                        public const string Name = "PenId";
                        }

                    public class CopyNbNode
                        {
                        public const string Name = "CopyNb";
                        }

                    public class IoLocalGuidNode
                        {
                        public const string Name = "IoLocalGuid";
                        }
                    }

                public class AreasInfoNode
                    {
                    public const string Name = "AreasInfo";

                    public class AreaInfoNode
                        {
                        public const string Name = "AreaInfo";

                        public class TopAttribute
                            {
                            public const string Name = "top";
                            }

                        public class LeftAttribute
                            {
                            public const string Name = "left";
                            }

                        public class NameAttribute
                            {
                            public const string Name = "name";
                            }

                        public class WidthAttribute
                            {
                            public const string Name = "width";
                            }

                        public class HeightAttribute
                            {
                            public const string Name = "height";
                            }

                        public class TypeAttribute
                            {
                            public const string Name = "type";
                            }

                        public class LastAttribute
                            {
                            public const string Name = "last";
                            }

                        /// <summary>
                        /// This is the same string as PaperNode.CustAttribsNode.Name, which
                        /// ReadCustAttribsNode requires, so the two must stay equal.
                        /// </summary>
                        public class CustAttribsNode
                            {
                            public const string Name = "CustAttribs";
                            }
                        }
                    }

                public class CustAttribsNode
                    {
                    public const string Name = "CustAttribs";
                    public class CustAttribNode
                        {
                        public const string Name = "CustAttrib";
                        public class NameAttribute
                            {
                            public const string Name = "name";
                            }
                        public class ValueAttribute
                            {
                            public const string Name = "value";
                            }
                        }
                    }
                }
            }
        #endregion // private
        }

    }
