/*
 * Loads the resource table of the executing assembly once and exposes it; ManifestSchema fetches
 * the embedded PlugIn.xsd stream from that table on each access and passes it to
 * XmlServices.GetSchema.
 */
using System.IO;
using System.Reflection;
using System.Xml.Schema;

using Calbelia.Resources;
using Calbelia.Xml;

namespace Calbelia.Pen.Ink.PlugIns
{
    #region Configuration
    public class Configuration
    {
        protected class Constants
        {
			public const string ManifestSchema = "PlugIn.xsd";
        }
        
        #region Implementation

        #region Fields
        private static IResourceTable m_resources;
        #endregion

        static Configuration()
        {
            // Runs before any static member is used, so Resources is already set when
            // ManifestSchema reads from it.
            m_resources = ResourceTable.Get( Assembly.GetExecutingAssembly() );
        }

        #region Properties

        public static IResourceTable Resources
        {
            get
            {
                return m_resources;
            }
        }

		public static XmlSchema ManifestSchema
		{
			get
			{
				Stream data = (Stream)Resources.GetObject( Constants.ManifestSchema );
				return XmlServices.GetSchema(data);
			}
		}

		#endregion
        #endregion
    }
    #endregion
}
