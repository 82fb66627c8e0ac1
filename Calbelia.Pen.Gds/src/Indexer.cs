/*
 * Serves as the desktop search plug-in that indexes pen documents. Register records the component
 * under this class's full type name, with a title, description and icon, and links it to the "pen"
 * extension. Unregister removes that record. When the search host calls HandleFile, the path is
 * logged and passed to Notify. Notify loads the document, flattens its text with GetContent, and
 * sends a file event carrying that text with the path, title, author and UTC write time.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using GdsLib;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Gds
{
    /// <summary>
    /// Summary description for Indexer.
    /// </summary>
    [Guid( "B5E26518-2288-3767-933E-FE2FB8E8842C" )]
    public class Indexer : DGoogleDesktopSearchFileNotify
    {
        public Indexer()
        {
            Log.ErrorFeedback = false;
        }

        public void HandleFile( string full_path_to_file, object event_factory )
        {
            log.MethodEntry( "GDS Notification : " + full_path_to_file );
            Notify( full_path_to_file, event_factory );
        }

        #region Public methods

        public static void Register()
        {
            GoogleDesktopSearchRegisterClass register = new GoogleDesktopSearchRegisterClass();

            // The ",0" suffix selects the first icon resource stored in the assembly file at that
            // path.
            string icon = string.Format( "{0},0", Assembly.GetExecutingAssembly().Location );

            object[] attribute_value_pairs = new object[]{ "Title", Resources.Manager.GetString( "PlugInTitle" ),
                                                     "Description", Resources.Manager.GetString( "PlugInDescription" ),
                                                     "Icon", icon };
            IGoogleDesktopSearchComponentRegistration registration = 
                register.RegisterComponent( ComponentGuid, attribute_value_pairs );
            // Only files with the "pen" extension are tied to this component.
            registration.RegisterExtension( "pen" );
        }

        public static void Unregister()
        {
            GoogleDesktopSearchRegisterClass register = new GoogleDesktopSearchRegisterClass();

            register.UnregisterComponent( ComponentGuid );
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Nothing is caught here, so a failure while loading the file or building the event
        /// propagates back through HandleFile to the search host.
        /// </summary>
        private static void Notify( string full_path_to_file, object event_factory )
        {
            // Load document
            IDocument document = DocumentSerializerFactory.Create().Load(
                full_path_to_file, ModelType.Document
                );

            string doc_content = GetContent( document );

            IGoogleDesktopSearchEventFactory factory = event_factory as IGoogleDesktopSearchEventFactory;

            // The event is created under the same identifier used at registration, so that it is
            // attributed to this component.
            object desktop_event = factory.CreateEvent(
                ComponentGuid,
                "Google.Desktop.File"
                );

            IGoogleDesktopSearchEvent gds_event = (IGoogleDesktopSearchEvent)desktop_event;

            gds_event.AddProperty( "format", "text/plain" );
            gds_event.AddProperty( "content", doc_content );
            // The time is the file's UTC last write time converted to an OLE Automation date, a
            // double counting days since 30 December 1899.
            gds_event.AddProperty( "last_modified_time", File.GetLastWriteTimeUtc( full_path_to_file ).ToOADate() );
            gds_event.AddProperty( "uri", full_path_to_file );
            gds_event.AddProperty( "title", document.Name );
            gds_event.AddProperty( "author", document.Properties.Author );

            gds_event.Send( 1 );
        }

        /// <summary>
        /// Appends every non-empty field followed by ", ", with document fields first and then each
        /// page in order, so the result keeps a trailing separator. For example, subject "Memo",
        /// keyword "draft" and one page whose first candidate is "hello", with all other fields
        /// empty, gives "Memo, draft, hello\r\n".
        /// </summary>
        private static string GetContent( IDocument document )
        {
            string content = string.Empty;

            if ( document.LssProperties.Subject != string.Empty )                                { content += document.LssProperties.Subject + ", "; }
            if ( document.LssProperties.To != string.Empty )                                     { content += document.LssProperties.To + ", "; }
            if ( document.LssProperties.Cc != string.Empty )                                     { content += document.LssProperties.Cc + ", "; }
            if ( document.LssProperties.Bcc != string.Empty )                                    { content += document.LssProperties.Bcc + ", "; }

            foreach ( string keyword in document.Properties.Keywords )                          { content += keyword + ", "; }

            foreach ( IPage page in document.Pages )
            {
                if ( page.PenId != string.Empty )                                                { content += page.PenId + ", "; }
                if ( page.LssProperties.Subject != string.Empty )                                { content += page.LssProperties.Subject + ", "; }
                if ( page.LssProperties.To != string.Empty )                                     { content += page.LssProperties.To + ", "; }
                if ( page.LssProperties.Cc != string.Empty )                                     { content += page.LssProperties.Cc + ", "; }
                if ( page.LssProperties.Bcc != string.Empty )                                    { content += page.LssProperties.Bcc + ", "; }

                foreach ( string keyword in page.Properties.Keywords )                          { content += keyword + ", "; }
                foreach ( IComment comment in page.Comments )                                    { content += comment.Text + ", "; }

                // Only the first candidate is used, and a page without candidates adds no line
                // break.
                if ( page.Areas.Drawing.Segment.Candidates.Count != 0 )                         { content += page.Areas.Drawing.Segment.Candidates[ 0 ].Text + "\r\n"; }
            }

            return content;
        }

        #endregion Private methods

        #region Private fields

        private static Log log = new Log();

        /// <summary>
        /// The full type name "Calbelia.Pen.Gds.Indexer" identifies the component at registration,
        /// at unregistration and on every event, so all three stay consistent.
        /// </summary>
        private static string ComponentGuid = typeof( Indexer ).FullName;

        #endregion Private fields

    }
}
