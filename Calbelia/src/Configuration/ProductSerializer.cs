/*
 * Reads and writes a Product as XML through the XmlSerializer pipeline, using a Product root
 * element that holds one RootKeyPath child in the empty namespace. ProductSerializer gives the
 * framework a ProductReader and ProductWriter, then routes Deserialize and Serialize to their Read
 * and Write entry points. The nested Reader and Writer do the element-level work. ProductReader
 * adds a ProductDeserialized event raised after each Product it reads, and ProductWriter only
 * exposes the write entry. A reader or writer passed to a constructor is reused for every call, so
 * that instance's event subscribers see each deserialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Calbelia.Configuration
{
    using System.Xml.Serialization;

    public class ProductSerializer : XmlSerializer
    {
        /// <summary>
        /// When set, these instances are returned by every CreateReader or CreateWriter call
        /// instead of new ones; a null field means a fresh object per call.
        /// </summary>
        ProductReader _reader = null;
        ProductWriter _writer = null;

        public ProductSerializer() { }

        public ProductSerializer(ProductReader reader)
        {
            _reader = reader;
        }

        public ProductSerializer(ProductWriter writer)
        {
            _writer = writer;
        }

        public ProductSerializer(ProductReader reader, ProductWriter writer)
        {
            _reader = reader;
            _writer = writer;
        }

        protected override XmlSerializationReader CreateReader()
        {
            if (_reader != null) return _reader;
            return new ProductReader();
        }

        protected override XmlSerializationWriter CreateWriter()
        {
            if (_writer != null) return _writer;
            return new ProductWriter();
        }

        protected override object Deserialize(XmlSerializationReader reader)
        {
            // Only a ProductReader is accepted, so a reader of another type fails with
            // ArgumentException before any XML is read.
            if (!(reader is ProductReader))
                throw new ArgumentException("reader");
            return ((ProductReader)reader).Read();
        }

        protected override void Serialize(object o, XmlSerializationWriter writer)
        {
            // Only a ProductWriter is accepted; the object is then cast to Product and written as
            // the document root.
            if (!(writer is ProductWriter))
                throw new ArgumentException("writer");
            ((ProductWriter)writer).Write((Product)o);
        }

        public class Reader :  XmlSerializationReader
        {
            /// <summary>
            /// Name strings added to the reader's NameTable by InitIDs. The methods below compare
            /// them by reference, which works because the XmlReader returns the same atomized
            /// string instance for equal names.
            /// </summary>
            string id1_Product;
            string id2_EmptyNamespace;
            string id3_RootKeyPath;
        
            protected virtual Product Read1_Product(bool isNullable, bool checkType)
            {
                // With isNullable, an element marked xsi:nil yields null instead of a Product.
                if (isNullable && base.ReadNull()) return null;

	            System.Xml.XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
	            
                if (checkType)
	            {
                    // An element without xsi:type is accepted as a Product; one naming any other
                    // type, or Product in a non-empty namespace, throws.
                    if ((object) xsiType != (object) null)
		            {
			            if (((object) xsiType.Name != (object) id1_Product || (object) xsiType.Namespace != (object) id2_EmptyNamespace))
			            {
				            throw base.CreateUnknownTypeException(xsiType);
			            }
		            }
	            }	
	            Product o;
	            o = new Product();
	            bool[] paramsRead = new bool[1];
	            // Every attribute other than a namespace declaration goes to UnknownNode; no
	            // attribute maps to a Product member.
	            while (base.Reader.MoveToNextAttribute())
	            {
		            if (!base.IsXmlnsAttribute(base.Reader.Name))
		            {
			            base.UnknownNode(o);
		            }
	            }	
	            base.Reader.MoveToElement();
	            // A self-closing Product element returns a Product whose RootKeyPath stays null.
	            if (base.Reader.IsEmptyElement)
	            {
		            base.Reader.Skip();
		            return o;
	            }
	            base.Reader.ReadStartElement();
	            base.Reader.MoveToContent();
	            while (base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
	            {
		            if (base.Reader.NodeType == System.Xml.XmlNodeType.Element)
		            {
			            // paramsRead[0] makes only the first RootKeyPath element count. For
			            // example, with two RootKeyPath children the first sets the value and the
			            // second goes to UnknownNode like any unrecognized element.
			            if (!paramsRead[0] && (object) base.Reader.LocalName == (object)id3_RootKeyPath && (object) base.Reader.NamespaceURI == (object)id2_EmptyNamespace)
			            {
				            {
					            o.RootKeyPath = base.Reader.ReadElementString();
				            }
				            paramsRead[0] = true;
			            }
			            else
			            {
				            base.UnknownNode(o);
			            }
		            }
		            else
		            {
			            base.UnknownNode(o);
		            }
		            // Skips whitespace and comments so the loop condition sees the next element or
		            // the closing tag.
		            base.Reader.MoveToContent();
	            }
	            base.ReadEndElement();
	            return o;
            }

            /// <summary>
            /// With checkType, dispatches on xsi:type: none reads an xsd:anyType value, Product
            /// goes to Read1_Product without rechecking the type, and any other name is read as a
            /// typed primitive. Without checkType it returns a bare object and reports every
            /// attribute and child as unknown.
            /// </summary>
            protected virtual object Read2_Object(bool isNullable, bool checkType)
            {
                if (isNullable && base.ReadNull()) return null;

                System.Xml.XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
                
                if (checkType)
                {
                    if ((object)xsiType == null)
                    {
                        return ReadTypedPrimitive(new XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else if ((object)xsiType.Name == (object)id1_Product && (object)xsiType.Namespace == (object)id2_EmptyNamespace) return Read1_Product(isNullable, false);
                    else return ReadTypedPrimitive(xsiType);
                }

                object o;
                o = new object();
                bool[] paramsRead = new bool[0];
                while (base.Reader.MoveToNextAttribute())
                {
                    if (!base.IsXmlnsAttribute(base.Reader.Name))
                    {
                        base.UnknownNode(o);
                    }
                }
                base.Reader.MoveToElement();
                if (base.Reader.IsEmptyElement)
                {
                    base.Reader.Skip();
                    return o;
                }
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
                while (base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    if (base.Reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        base.UnknownNode(o);
                    }
                    else
                    {
                        base.UnknownNode(o);
                    }
                    base.Reader.MoveToContent();
                }
                base.ReadEndElement();
                return o;
            }

            protected override void InitCallbacks()
            {
            }

            /// <summary>
            /// Document entry point. After skipping to content, the root element must be Product in
            /// the empty namespace or an exception is thrown; if no element is found, UnknownNode
            /// is called and null is returned. The root is read as nullable and type-checked.
            /// </summary>
            protected object Read4_Product()
            {
                object o = null;
                Reader.MoveToContent();
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)id1_Product && (object)Reader.NamespaceURI == (object)id2_EmptyNamespace) o = Read1_Product(true, true);
                    else
                    {
                        throw CreateUnknownNodeException();
                    }
                }
                else
                {
                    UnknownNode(null);
                }
                return o;
            }

            /// <summary>
            /// The id fields stay null until this runs, so the reference comparisons in the read
            /// methods depend on it having been called before reading.
            /// </summary>
            protected override void InitIDs()
            {
                id1_Product = Reader.NameTable.Add("Product");
                id2_EmptyNamespace = Reader.NameTable.Add("");
                id3_RootKeyPath = Reader.NameTable.Add("RootKeyPath");
            }
        }

        public class Writer : System.Xml.Serialization.XmlSerializationWriter
        {
            /// <summary>
            /// Writes o as element n. A null o writes an xsi:nil element only when isNullable,
            /// otherwise nothing. Without needType the runtime type must be exactly Product, so a
            /// subclass throws; with needType an xsi:type of Product is added.
            /// </summary>
            void Write1_Product(string n, string ns, Product o, bool isNullable, bool needType)
            {
                if (o == null)
                {
                    if (isNullable) WriteNullTagLiteral(n, ns);
                    return;
                }
                if (!needType)
                {
                    System.Type t = o.GetType();
                    if (t != typeof(Product)) throw CreateUnknownTypeException(o);
                }

                WriteStartElement(n, ns, o, false, null);
                if (needType) WriteXsiType("Product", "");
                {
                    // A null RootKeyPath produces no child element, which Read1_Product reads back
                    // as a null path.
                    WriteElementString("RootKeyPath", "", o.RootKeyPath);
                }
                WriteEndElement(o);
            }

            /// <summary>
            /// Dispatches on the runtime type: a Product is written with its xsi:type, other
            /// non-object types as typed primitives, and a plain object as an empty element.
            /// </summary>
            void Write2_Object(string n, string ns, object o, bool isNullable, bool needType)
            {
                if (o == null)
                {
                    if (isNullable) WriteNullTagLiteral(n, ns);
                    return;
                }
                if (!needType)
                {
                    System.Type t = o.GetType();
                    if (t != typeof(object))
					{
						if (t == typeof(Product))
						{
							Write1_Product(n, ns, (Product)o, isNullable, true);
                            return;
						}

						WriteTypedPrimitive(n, ns, o, true);
                        return;
                    }
				}

                WriteStartElement(n, ns, o, false, null);
                WriteEndElement(o);
            }

            protected override void InitCallbacks()
            {
            }

            /// <summary>
            /// Writes the document start, then either a nil Product root for null or the Product
            /// element, marked top-level before it is written.
            /// </summary>
            protected void Write3_Product(object o)
            {
                WriteStartDocument();
                if (o == null)
                {
                    WriteNullTagLiteral("Product", "");
                    return;
                }
                TopLevelElement();
                Write1_Product("Product", "", (Product)o, true, false);
            }
        }
    }

    public class ProductReader : ProductSerializer.Reader
    {
        protected override Product Read1_Product(bool isNullable, bool checkType)
        {
            Product ret = base.Read1_Product(isNullable, checkType);
            // Copies the event to a local first, so an unsubscribe between the null check and the
            // call cannot leave a null handler. It fires for every Product read, including the
            // null from an xsi:nil element, before the caller receives the result.
            ProductDeserializedHandler handler = this.ProductDeserialized;
            if (handler != null) handler(ret);
            return ret;
        }

        public event ProductDeserializedHandler ProductDeserialized;

        /// <summary>
        /// Called by ProductSerializer.Deserialize; the cast yields null when the document has no
        /// root element.
        /// </summary>
        internal Product Read()
        {
            return (Product)Read4_Product();
        }
    }

    public class ProductWriter : ProductSerializer.Writer
    {
        /// <summary>
        /// Called by ProductSerializer.Serialize; a null obj writes a nil Product root element.
        /// </summary>
        internal void Write(Product obj)
        {
            Write3_Product(obj);
        }
    }
}
