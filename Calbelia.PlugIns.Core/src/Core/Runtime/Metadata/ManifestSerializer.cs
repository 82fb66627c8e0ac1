namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    using System.IO;
    using System.Xml.Serialization;
    using Calbelia.Diagnostics.DesignByContract;

    public class ManifestSerializer
    {
        #region Constructors

        // The static constructor is called as soon as the class is loaded 
        // into memory 
        // 
        static ManifestSerializer()
        { m_serializer = new XmlSerializer(typeof(Manifest)); }

        // Protected constructor to disallow instances
        // 
        protected ManifestSerializer() 
        {}

        #endregion

        //
        // Save & Load
        //

        public static void Save(Manifest manifest, string fileName)
        {
            // Save the PlugInManifest object to the file
            // 
            manifest.Unfill();         
            // The writer is not closed if Serialize throws; Unfill has already cleared the parent
            // links, so the manifest must be filled again before reuse.
            StreamWriter writer = new StreamWriter(fileName);
            m_serializer.Serialize(writer, manifest);
            writer.Close();
        }

        public static Manifest Load(string fileName)
        {
            // Load the object saved above by using the Deserialize function
            //  
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            // The stream stays open if Deserialize throws.
            Manifest manifest = (Manifest)m_serializer.Deserialize(fs);
            fs.Close();               

            // Validate that the returned object has valid values.
            //
            Require.IsTrue(manifest.Id != Constants.PlugIn.IdAttributeDefault, "manifest.Id is not defined", typeof(NoPlugInException));
            Require.IsTrue(manifest.Class != Constants.PlugIn.ClassAttributeDefault, "manifest.Class is not defined", typeof(NoValidClassException));

            // Parent links are not serialized, so they are rebuilt here before the manifest is
            // returned.
            manifest.Fill();
            return manifest;
        }

        // The static serializer which would create the xml 
        // representation of the PlugInManifest object
        //
        private static XmlSerializer m_serializer;
    }    
}
