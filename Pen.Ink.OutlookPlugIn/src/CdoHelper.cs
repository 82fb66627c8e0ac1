/*
 * Adds MAPI properties to a stored Outlook message through CDO. AddCustomProperty checks that CDO
 * is registered, puts the entry id and profile into static fields, then runs
 * ThreadAddCustomProperty on a single-threaded apartment thread and waits for it. The worker logs
 * on, loads the message, tags each attachment with a MIME type and file name, and saves a boolean
 * property on the message. Failures are logged rather than thrown, and the COM objects it holds
 * are released at the end. Overlapping calls would share the same two static fields.
 */
using System;
using Microsoft.Cdo;
using System.Runtime.InteropServices;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
  /// <summary>
  /// Allows to get the custom properties stored in the IItem object.
  /// </summary>
  public class CdoHelper
  {
    #region CDO Methods

    private const string CdoRegistry = @"HKEY_CLASSES_ROOT\MAPI.Session\";
    /// <summary>
    /// MAPI property tag under which each attachment's long file name is stored.
    /// </summary>
    private const int PrAttachLongFilename = 0x3707001E;
    private const int CdoBoolean = 11;
    private static Log Log = new Log();
    private static string m_mailEntryId;
    private static string m_profile;

    /// <summary>
    /// Sets a custom property.
    /// </summary>
    /// <param name="mailEntryId">The InternetCodePage property.</param>
    /// <param name="profile">The current profile.</param>
    public static void AddCustomProperty( string mailEntryId, string profile )
    {
      // Fails before any static state is written when the MAPI.Session key is absent.
      Calbelia.Diagnostics.DesignByContract.Require.IsTrue( IsCdoInstalled );

      m_mailEntryId = mailEntryId;
      m_profile = profile;

      System.Threading.Thread t = new System.Threading.Thread( ThreadAddCustomProperty );

      // The apartment state must be set before Start, and the CDO objects are created on this
      // thread.
      t.ApartmentState = System.Threading.ApartmentState.STA;
      t.Start();
      // Joining makes the call synchronous, so the message is saved before the caller continues.
      t.Join();
    }

    /// <summary>
    /// The cdo thread.
    /// </summary>
    private static void ThreadAddCustomProperty()
    {
      Session session = null;
      Attachments atts = null;
      Attachment att = null;
      Fields fields = null;
      Fields messageFields = null;
      Field field = null;
      Message msg = null;

      try
      {
        session = new SessionClass();
        // LogonNewSession=true
        // ShowDialog=true
        session.Logon( m_profile, string.Empty, true, true, 0, false, System.Reflection.Missing.Value );
        // The inner finally logs off even when loading or updating the message throws.
        try
        {
          msg = session.GetMessage( m_mailEntryId, null ) as Message;
          atts = msg.Attachments as Attachments;
          // With zero attachments nothing is added and the message is never saved.
          for ( int i = 0; i < ( int ) atts.Count; i++ )
          {
            //Loop through the attachments...

            att = atts[ i + 1 ] as Attachment;  //i+1, because Attachments is 1-based...
            fields = att.Fields as Fields;
            field = fields.Add( CdoPropTags.CdoPR_ATTACH_MIME_TAG, "image/jpeg", System.Reflection.Missing.Value, System.Reflection.Missing.Value ) as Field;
            // With three attachments the names are "Image-0", "Image-1" and "Image-2".
            field = fields.Add( PrAttachLongFilename, "Image-" + i.ToString(), System.Reflection.Missing.Value, System.Reflection.Missing.Value ) as Field;

            messageFields = msg.Fields as Fields;
            messageFields.Add( "{0820060000000000C000000000000046}0x8514", CdoBoolean, true, System.Reflection.Missing.Value );
            // The message property is added and the message saved on every pass of the loop.
            msg.Update( System.Reflection.Missing.Value, System.Reflection.Missing.Value );
          }
        }
        finally
        {
          session.Logoff();
        }

      }
      catch ( System.Exception ex )
      {
        // The exception is swallowed here, so the caller cannot tell that the update failed.
        Log.Error( ex );
      }
      finally
      {
        #region release resources

        if ( msg != null )
        {
          Marshal.ReleaseComObject( msg );
        }

        if ( att != null )
        {
          Marshal.ReleaseComObject( att );
        }

        if ( atts != null )
        {
          Marshal.ReleaseComObject( atts );
        }

        if ( fields != null )
        {
          Marshal.ReleaseComObject( fields );
        }

        if ( field != null )
        {
          Marshal.ReleaseComObject( field );
        }

        if ( messageFields != null )
        {
          Marshal.ReleaseComObject( messageFields );
        }

        if ( session != null )
        {
          Marshal.ReleaseComObject( session );
        }

        // Passing true forces a garbage collection before returning, so released wrappers are
        // collected.
        GC.GetTotalMemory( true );

        #endregion
      }
    }

    /// <summary>
    /// Specifies whether the CDO messaging is installed or not by using the IConfiguration interfacer.
    /// </summary>
    public static bool IsCdoInstalled
    {
      get
      {
        IConfiguration registry = new RegistryManager();
        return registry.ContainsKey( CdoRegistry );
      }
    }
    #endregion
  }
}
