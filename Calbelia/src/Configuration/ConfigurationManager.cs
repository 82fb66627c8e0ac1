/*
 * Stores settings as elements under a single Configuration root in an XML file and exposes them
 * through IConfiguration. SetName must run before any other member, because every lookup goes
 * through UnderlyingXmlDocument, which it loads or creates. Key paths such as "/Window/Width" are
 * appended to "/Configuration" to form XPath queries. Typed getters read element text through
 * GetValue and fall back to a default. Typed setters format values and pass them to SetValue,
 * which builds any missing elements along the path. Changes stay in memory until Store writes them
 * to FullName.
 */
using System;
using System.Globalization;
using System.Xml;
using Calbelia.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Configuration
{
    /// <summary>
    /// Summary description for ConfigurationManager.
    /// </summary>
    public class ConfigurationManager : XmlFile, IConfiguration
    {
        /// <summary>
        /// Every XPath built here starts with this name, so values are only found in files whose
        /// root element is named Configuration.
        /// </summary>
        private const string ROOT_ELEMENT = "Configuration";
        /// <summary>
        /// Splits key paths in SetValue and Remove and joins XPath steps; because it is also the
        /// XPath step separator, a key path can be appended to the root unchanged.
        /// </summary>
        private const char ComponentSeparator = '/';
		
        public ConfigurationManager()
        {
            // Set before SetName so that Create, when no file exists yet, names the new root
            // element Configuration.
            RootElement = ROOT_ELEMENT;
        }

        public void SetName( string filePath )
        {
            FullName = filePath;
            // When the file is missing, a document holding only the declaration and an empty root
            // is written to disk at once.
            LoadOrCreate();
        }

        public void Store()
        {
            Save();
        }

        protected string GetValue( string keyPath )
        {
            // The key path must begin with '/', so "/Window/Width" becomes
            // "/Configuration/Window/Width"; where names repeat, the first match in document order
            // wins. The result is the combined text of the node and its descendants, or null when
            // nothing matches.
            XmlNode node = UnderlyingXmlDocument.SelectSingleNode( "/" + RootElement + keyPath );
            if( node == null )
                return null;
            return node.InnerText;
        }

        #region IConfiguration Members

        string[] IConfiguration.GetValueNames( string keyPath )
        {
            XmlNode node = UnderlyingXmlDocument.SelectSingleNode( "/" + RootElement + keyPath );
            // Expects the key to exist. Every child node is listed, text and comment nodes
            // included, so a leaf element holding "42" yields a single "#text" entry.
            string[] result = new string[node.ChildNodes.Count];
            int i=0;
            foreach( XmlNode n in node.ChildNodes )
            {
                result[i] = n.Name;
                i++;
            }
            return result;
        }

        bool IConfiguration.Contains( string keyPath )
        {
            // For element paths this gives the same answer as ContainsKey, because a found
            // element's InnerText is an empty string rather than null when it has no text.
            return ( GetValue( keyPath ) != null );
        }

        bool IConfiguration.ContainsKey( string keyPath )
        {
            XmlNode node = UnderlyingXmlDocument.SelectSingleNode( "/" + RootElement + keyPath );
            if( node==null )
                return false;
            return true;
        }
	
        object IConfiguration.GetObject( string keyPath, object defaultValue )
        {
            string val = GetValue( keyPath );
            if( val == null )
                return defaultValue;
            return val;
        }
	
        string IConfiguration.GetString( string keyPath, string defaultValue )
        {
            string val = GetValue( keyPath );
            if( val == null )
                return defaultValue;
            return val;
        }
	
        bool IConfiguration.GetBoolean( string keyPath, bool defaultValue )
        {
            string val = GetValue( keyPath );
            if( val == null )
                return defaultValue;
            // Convert.ToBoolean accepts "True" or "False" in any case, the forms SetBoolean
            // writes. Unlike GetInteger and GetDouble, any other text throws FormatException to
            // the caller instead of returning the default.
            return Convert.ToBoolean( val, CultureInfo.InvariantCulture ) == Convert.ToBoolean( true, CultureInfo.InvariantCulture );
        }

        int IConfiguration.GetInteger( string keyPath, int defaultValue )
        {
            string val = GetValue( keyPath );
            int result = defaultValue;
            if( val != null )
            {
                try
                {
                    // Unparsable text such as "abc" and out-of-range text such as "99999999999"
                    // are both caught, so GetInteger(path, 10) returns 10 in either case.
                    result = Convert.ToInt32( val, CultureInfo.InvariantCulture );
                }
                catch
                {
                    result = defaultValue;
                }
            }
            return result;
        }

        double IConfiguration.GetDouble( string keyPath, double defaultValue )
        {
            string val = GetValue( keyPath );
            double result = defaultValue;
            if( val != null )
            {
                try
                {
                    // With the invariant culture, "1.5" reads as 1.5 whatever the system locale
                    // is.
                    result = Convert.ToDouble( val, CultureInfo.InvariantCulture );
                }
                catch
                {
                    result = defaultValue;
                }
            }
            return result;
        }

        string[] IConfiguration.GetSubKeyNames( string keyPath )
        {
            return ( (IConfiguration) this ).GetValueNames( keyPath );
        }
	
        void IConfiguration.SetObject( string keyPath, object val )
        {
            // Uses the object's own ToString, so culture-sensitive values are not forced to the
            // invariant format the typed setters use; a null val throws before anything is
            // written.
            SetValue( keyPath, val.ToString() );
        }

        void IConfiguration.SetString( string keyPath, string val )
        {
            SetValue( keyPath, val );
        }

        void IConfiguration.SetBoolean( string keyPath, bool val )
        {
            SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) );
        }

        void IConfiguration.SetInteger( string keyPath, int val )
        {
            SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) );
        }
	
        void IConfiguration.SetDouble( string keyPath, double val )
        {
            SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) );
        }

        protected void SetValue( string keyPath, string val )
        {
            char[] separator = new char[] { ComponentSeparator };
            // The leading '/' makes the first item empty, so "/Window/Width" splits into "",
            // "Window" and "Width", and both walks start at index 1.
            string[] keyPathElements = keyPath.Split( separator );

            bool elementExists = true;
            string xpath = ComponentSeparator + RootElement;
            int nonExistentElementIndex = 0;
            XmlNode newElement = null;
            // This relative query from the document node selects the root element, which becomes
            // the parent of new elements when even the first step is missing.
            XmlNode parent = UnderlyingXmlDocument.SelectSingleNode( RootElement );
			
            // Descends while each prefix exists, keeping the deepest existing node as parent and
            // stopping at the first missing step. For "/Window/Width" with only Window present,
            // parent becomes Window and nonExistentElementIndex becomes 2.
            for( int i = 1; ( ( i < keyPathElements.Length ) && ( elementExists != false ) ); i++ )
            {
                xpath = xpath + ComponentSeparator + keyPathElements[i];
                newElement = UnderlyingXmlDocument.SelectSingleNode( xpath );
                if( newElement == null )
                {
                    elementExists = false;
                    nonExistentElementIndex = i;
                }
                else
                {
                    parent = newElement;
                }
            }
            // When every step exists, the index moves past the end, so nothing is created and
            // newElement is the existing target.
            nonExistentElementIndex = ( elementExists == true ) ? keyPathElements.Length : nonExistentElementIndex;
			
            // Each missing step is appended under the previous one; in the example only Width is
            // created under Window, and newElement ends as that new leaf.
            for( int i = nonExistentElementIndex; i < keyPathElements.Length; i++ )
            {
                newElement = UnderlyingXmlDocument.CreateElement( keyPathElements[i] );
                parent.AppendChild( newElement );
                parent = newElement;
            }
            // Setting InnerText replaces any child elements of the target with the single text
            // value.
            newElement.InnerText = val;
        }

        void IConfiguration.Remove( string keyPath )
        {
            char[] separator = new char[] { ComponentSeparator };
            string[] keyPathElements = keyPath.Split( separator );

            bool elementExists = true;
            string xpath = ComponentSeparator + RootElement;
            XmlNode removedNode = null;
			
            // If any step is missing the walk stops and nothing is removed, with no error.
            for( int i = 1; ( ( i < keyPathElements.Length ) && ( elementExists != false ) ); i++ )
            {
                xpath = xpath + ComponentSeparator + keyPathElements[i];
                removedNode = UnderlyingXmlDocument.SelectSingleNode( xpath );
                if( removedNode == null )
                    elementExists = false;
            }
            // The node for the full path is removed together with all its children.
            if( elementExists == true )
                removedNode.ParentNode.RemoveChild( removedNode );
        }

        /// <summary>
        /// Behaves exactly like Remove, so child keys are deleted along with the value.
        /// </summary>
        void IConfiguration.RemoveValue(string keyPath)
        {
            ( (IConfiguration) this ).Remove( keyPath );
        }

        /// <summary>
        /// The content of the original key, including any children, is copied to the target before
        /// the original is removed.
        /// </summary>
        void IConfiguration.Rename( string originalKeyPath, string targetKeyPath )
        {
            ( (IConfiguration) this ).Copy( originalKeyPath, targetKeyPath );
            ( (IConfiguration) this ).Remove( originalKeyPath );


        }

        void IConfiguration.Copy( string originalKeyPath, string targetKeyPath )
        {
            // The source must exist; Require stops the copy before the target is touched.
            Require.IsTrue( ((IConfiguration)this).Contains( originalKeyPath ), "Key not found", typeof(ArgumentException)  );
            // SetValue creates the target path if needed; the text it writes is then overwritten
            // by the next line.
            SetValue( targetKeyPath, GetValue( originalKeyPath ) );
            // Copying InnerXml also brings child elements across, so a Window subtree with Width
            // and Height is duplicated in full. Rename depends on this before it removes the
            // original.
            UnderlyingXmlDocument.SelectSingleNode( "/" + RootElement + targetKeyPath ).InnerXml = UnderlyingXmlDocument.SelectSingleNode( "/" + RootElement + originalKeyPath ).InnerXml;
        }
        #endregion
    }
}
