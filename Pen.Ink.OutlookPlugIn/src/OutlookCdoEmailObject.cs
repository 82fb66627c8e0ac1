using System;
namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
  using Calbelia.ApplicationInterfacers.MicrosoftOutlook;
  using Calbelia.Pen.Ink.Sdk;

  /// <summary>
  /// The email object which will be inserted in Outlook.
  /// </summary>
  public class OutlookCdoEmailObject : OutlookEmailObject
  {
    private IApplication m_application;

    /// <summary>
    /// Initializes the object.
    /// </summary>
    /// <param name="application">The current Outlook application.</param>
    public OutlookCdoEmailObject( IApplication application ) : base( application.CreateMailItem() )
    {
      m_application = application;
    }
    #region IItem Specifications

    /// <summary>
    /// Specifies how to set the body as Image.
    /// </summary>
    /// <param name="document">The document to be exported.</param>
    protected override void SetBodyAsImage( IDocument document )
    {
      // The body of the message will be the images recognized from the lss document.
      m_item.CloseSave();
      // The item is saved and closed first so it has an entry id that both Outlook and the CDO
      // session can resolve.
      string entryId = m_item.EntryId;
      m_item.Dispose();
      m_item = null;
      // The item is reopened from the store by entry id, so later changes apply to the saved
      // message that CDO tagged.
      m_item = m_application.GetItemFromId( entryId );
      // Runs synchronously; the attachments are tagged before the HTML body is written below.
      CdoHelper.AddCustomProperty( m_item.EntryId, Application.DefaultProfile );

      string markup = string.Empty;

      TemporaryFiles files = CreateTemporaryFiles( document );

      foreach ( string imagePath in files.FilesPath )
      {
        // Each page image is referenced by its temporary file path, and two paragraph breaks
        // separate consecutive pages.
        markup = markup + "<IMG align=baseline border=0 hspace=0 src=\"" + imagePath + "\"> <P><P>";
      }

      if ( m_advertisement != string.Empty )
      {
        // The footer is plain text, so its line breaks become HTML breaks to survive in the HTML
        // body.
        markup += m_advertisement.Replace( "\n", "<BR>" );
      }

      m_item.HtmlBody = markup;
    }
    #endregion
  }
}
