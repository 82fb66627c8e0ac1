/*
 * Abstract base for reading and writing an IPrivateData object as XML; each constructor stores
 * only the reader or the writer, so the other stays null.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
    {
    using System.Xml;
    using Calbelia.Pen.Ink.Sdk;

    internal abstract class XmlPrivateDataSerializer
        {
        #region Abstract

        public abstract IPrivateData Read();
        public abstract void Write(IPrivateData privateData);
        #endregion // abstract

        #region Constructors

        public XmlPrivateDataSerializer(XmlTextReader reader)
            {
            m_reader = reader;
            }

        public XmlPrivateDataSerializer(XmlTextWriter writer)
            {
            m_writer = writer;
            }

        #endregion //Constructors

        #region Protected members

        /// <summary>
        /// Each of these is set only by its matching constructor, and subclasses do their reading
        /// or writing through it.
        /// </summary>
        protected XmlTextReader m_reader;
        protected XmlTextWriter m_writer;

        #endregion
        }
    }
