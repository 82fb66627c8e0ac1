/*
 * Extends the 1.0 paper serializer so the page's own bounds are stored as top, left, width and
 * height attributes on the Paper element, and switches number formatting to the invariant culture.
 * Read and Write are replaced to handle those attributes. They otherwise walk the same Identity,
 * AreasInfo and CustAttribs children through the inherited helpers. Area elements lose the last
 * attribute, and every custom attribute is written. This class declares its own XmlTags, which
 * hides the inherited one; the two hold equal strings, so inherited and new code agree on every
 * name.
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
    /// A paper info serializer for version control 2.0
    /// </summary>
    internal class XmlPaperInfoSerializer_2_0 : XmlPaperInfoSerializer_1_0
        {
        #region Public Methods

        public XmlPaperInfoSerializer_2_0(XmlTextReader reader)
            : base(reader)
            { 
            // This runs after the base constructor, so the fr-CH provider set by the field
            // initializer is replaced before any Read. The inherited ReadCopyNumberNode and
            // ReadAreaInfoNode read this same field, so they also parse with the invariant
            // culture.
            m_formatProvider = CultureInfo.InvariantCulture;
            }

        public XmlPaperInfoSerializer_2_0(XmlTextWriter writer)
            : base(writer)
            { 
            // In the same way, every number written, including those from inherited writers, uses
            // the invariant culture.
            m_formatProvider = CultureInfo.InvariantCulture;
            }

        /// <summary>
        /// Read and populate a page by deserializing an XMLTextReader
        /// </summary>
        /// <param name="page">The page to populate</param>
        public override void Read(IPage page)
            {
            // The preconditions are the same as in the 1.0 Read: the reader must be on the Paper
            // start element.
            Require.IsTrue(m_reader != null);
            Require.AreEqual(XmlTags.PaperNode.Name, m_reader.Name);
            Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool ContinueLooping = true;

            // attributes
            int top = 0;
            int left = 0;
            int height = 0;
            int width = 0;

            // for empty element
            bool myEmptyElement = m_reader.IsEmptyElement;

            // The empty-element state was captured above because this loop leaves the reader on an
            // attribute. Positions 0 to 3 are matched by name, and a missing position makes
            // MoveToAttribute throw, which is logged as Paper.Attribute[i]. Failures here are
            // logged as warnings, whereas area attributes are logged as errors.
            for (int i = 0; i < 4; i++) // 4 known attributes
                {
                try
                    {
                    m_reader.MoveToAttribute(i);

                    switch (m_reader.Name)
                        {
                        case XmlTags.PaperNode.TopAttribute.Name:
                            // A value that is not an int is logged and that coordinate stays 0.
                            try { top = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.WarningId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.LeftAttribute.Name:
                            try { left = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.WarningId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.WidthAttribute.Name:
                            try { width = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.WarningId(m_reader.Name, e); }
                            break;
                        case XmlTags.PaperNode.HeightAttribute.Name:
                            try { height = Convert.ToInt32(m_reader.Value, m_formatProvider); }
                            catch (Exception e) { t.WarningId(m_reader.Name, e); }
                            break;
                        }

                    }
                catch (Exception e)
                    {
                    t.WarningId(string.Format("{0}.Attribute[{1}]", XmlTags.PaperNode.Name, i), e);
                    }
                }

            // store the data
            page.Bounds = new System.Drawing.Rectangle(left, top, width, height);

            // <Paper>
            if (!myEmptyElement) // make sure we have a node with a close tag
                {
                // page.Bounds is set before this loop, even for <Paper/> or with every attribute
                // missing; the latter gives an empty rectangle at 0,0. As an example, left=0,
                // top=0, width=210, height=297 gives X=0, Y=0, Right=210, Bottom=297. The child
                // loop itself works as in the 1.0 Read.
                while ( ContinueLooping && m_reader.Read() )
                    {
                    switch (m_reader.Name)
                        {
                        case XmlTags.PaperNode.IdentityNode.Name:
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
            Require.IsTrue(m_writer != null);
            // <Paper>
            m_writer.WriteStartElement(XmlTags.PaperNode.Name);

            // The bounds must be written before any child element, because attributes can only
            // follow the start tag directly. Top and Left map to the top and left that the reader
            // uses as Y and X.
            m_writer.WriteAttributeString(XmlTags.PaperNode.TopAttribute.Name, page.Bounds.Top.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.LeftAttribute.Name, page.Bounds.Left.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.WidthAttribute.Name, page.Bounds.Width.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.HeightAttribute.Name, page.Bounds.Height.ToString(m_formatProvider));

            // The inherited WriteAreasInfoNode calls the virtual WriteAreaInfoNode, so areas are
            // written by the override below.
            WriteIdentityNode(page);
            WriteAreasInfoNode(page);
            WriteCustAttribsNode(page.CustomAttributes);

            m_writer.WriteEndElement(); // </Paper>
            }


        #endregion // public

        #region Write nodes methods

        /// <summary>
        /// Write page area using an XmlTextWriter
        /// </summary>
        /// <param name="area">the area to write</param>
        protected override void WriteAreaInfoNode(IArea area)
            {
            // This writes the 1.0 area element without the last attribute, so exactly the six
            // attributes that ReadAreaInfoNode visits are written.
            m_writer.WriteStartElement(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name);
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TopAttribute.Name, area.Bounds.Top.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LeftAttribute.Name, area.Bounds.Left.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.NameAttribute.Name, area.Name);
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.WidthAttribute.Name, area.Bounds.Width.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.HeightAttribute.Name, area.Bounds.Height.ToString(m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TypeAttribute.Name, area.Type);

            WriteCustAttribsNode(area.CustomAttributes);
            m_writer.WriteEndElement();
            }

        /// <summary>
        /// Write optional custom attributes using an XmlTextWriter
        /// </summary>
        /// <param name="custAttribs">the custom attributes to write</param>
        protected override void WriteCustAttribsNode(ICustomAttributeSet custAttribs)
            {
            // An empty set writes no element.
            if (custAttribs.Count > 0)
                {
                m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.Name);
                // Every attribute is written, including "calbelia_recognition_result", which the
                // 1.0 writer leaves out.
                foreach (ICustomAttribute custAttrib in custAttribs)
                    {
                    m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name);
                    m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.NameAttribute.Name, custAttrib.Name);
                    m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.ValueAttribute.Name, custAttrib.Value);
                    m_writer.WriteEndElement();
                    }
                m_writer.WriteEndElement();
                }
            }

        #endregion // write nodes

        #region Private members

        /// <summary>
        /// Xml tags description. Groups all static tags for this serializer.
        /// This helps us keeping clean and organized XmlNodeNames/AttributeNames
        /// </summary>
        internal class XmlTags
            {
            /// <summary>
            /// This repeats the 1.0 tag tree and adds the four Paper bound attributes; code in this
            /// class resolves XmlTags to this copy.
            /// </summary>
            public class PaperNode
                {
                public const string Name = "Paper";

                public class TopAttribute
                    {
                    public const string Name = "top";
                    }

                public class LeftAttribute
                    {
                    public const string Name = "left";
                    }

                public class WidthAttribute
                    {
                    public const string Name = "width";
                    }

                public class HeightAttribute
                    {
                    public const string Name = "height";
                    }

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

                    /// <summary>
                    /// This copy has no CustAttribsNode. The inherited ReadAreaInfoNode uses the
                    /// 1.0 tags, whose CustAttribs name is the same string.
                    /// </summary>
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

                        /// <summary>
                        /// This constant is kept, but this class's WriteAreaInfoNode never writes
                        /// it.
                        /// </summary>
                        public class LastAttribute
                            {
                            public const string Name = "last";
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
