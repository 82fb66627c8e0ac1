/*
 * Ties one XmlDocument to a file path. After FullName is set, LoadOrCreate either reads the file
 * or builds a new document and writes it out at once. The new document holds a declaration and an
 * empty root named RootElement. Subclasses read and edit UnderlyingXmlDocument directly and call
 * Save to persist it as indented UTF-8.
 */
using System.IO;
using System.Text;
using System.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Xml
{
    /// <summary>
    /// Summary description for XmlFile.
    /// </summary>
    public abstract class XmlFile
    {
        private const int INDENTATION_CHARACTER_NUMBER = 2;
        private const char INDENTATION_CHARACTER = ' ';
        /// <summary>
        /// Used only when a subclass has not set RootElement before Create runs.
        /// </summary>
        private const string DEFAULT_ROOT_ELEMENT = "Root";

        private string m_rootElement = DEFAULT_ROOT_ELEMENT;
        private XmlDocument m_xmlDocument = null;
        private string m_fullName = null;
		
        public string RootElement
        {
            get { return m_rootElement; }
            set { m_rootElement = value; }
        }

        public XmlDocument UnderlyingXmlDocument
        {
            get { return m_xmlDocument; }
            set { m_xmlDocument = value; }
        }

        public string Name
        {
            get
            { 
                Require.IsTrue( FullName != null, "File path is null" );
                // Returns just the file name with its extension, for example "settings.xml" from a
                // full path.
                FileInfo fi = new FileInfo( m_fullName );
                return fi.Name;
            }

        }

        public string FullName
        {
            get { return m_fullName; }
            set { m_fullName = value; }
        }

        public void LoadOrCreate()
        {
            Require.IsTrue( FullName != null, "File path is null" );
            if( System.IO.File.Exists( FullName ) )
                Load();
            else
            {
                Create();
                Save();
            }
        }

        public void Create()
        {
            UnderlyingXmlDocument = new XmlDocument();
            // Declares version 1.0, UTF-8 encoding and standalone="yes".
            XmlDeclaration documentDeclaration = UnderlyingXmlDocument.CreateXmlDeclaration( "1.0", "utf-8", "yes" );
            UnderlyingXmlDocument.AppendChild( documentDeclaration );
            XmlNode root = UnderlyingXmlDocument.CreateElement( RootElement );
            UnderlyingXmlDocument.AppendChild( root );
        }

        public void Save()
        {
            Require.IsTrue( FullName != null, "File path is null" );
            Save( FullName );
        }

        public void Load()
        {
            Require.IsTrue( FullName != null, "File path is null" );
            UnderlyingXmlDocument = new XmlDocument();
            // Replaces any in-memory document; the loaded root is kept whatever its name, because
            // RootElement is not compared here.
            UnderlyingXmlDocument.Load( FullName );
        }

        public void Save( string filePath )
        {
            Require.IsTrue( FullName != null, "File path is null" );
            // Encoding.UTF8 writes a byte-order mark before the declaration, and elements are
            // indented by two spaces per level.
            XmlTextWriter xmlWriter = new XmlTextWriter( filePath, Encoding.UTF8 );
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.Indentation = INDENTATION_CHARACTER_NUMBER;
            xmlWriter.IndentChar = INDENTATION_CHARACTER;
            UnderlyingXmlDocument.Save( xmlWriter );
            xmlWriter.Flush();
            xmlWriter.Close();
        }
    }
}
