namespace Calbelia.Pen.HandwritingRecognition
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// A Configuration Resource File
    /// </summary>
    [Serializable]
    public class ResourceFile
    {
        /// <summary>
        /// Standard constructor for serializer
        /// </summary>
        public ResourceFile()
        {
        }

        /// <summary>
        /// Constructor overloading Resource File name
        /// </summary>
        /// <param name="name">Name of a Resource File</param>
        public ResourceFile(string name)
        {
            // The parameterless constructor leaves the name null until XmlSerializer sets it from
            // the element text.
            Name = name;
        }

        /// <summary>
        /// Name is serialized as the element's own text content rather than as a child element or
        /// attribute, because it carries XmlText.
        /// </summary>
        private string m_name;
        /// <summary>
        /// Name of a Configuration Resource File
        /// </summary>
        [XmlTextAttribute()]
        public string Name
        {
            get
            {
                return (m_name);
            }
            set
            {
                m_name = value;
            }
        } // public string Name
    } // public class ResourceFile
} // namespace Calbelia.Pen.HandwritingRecognition
