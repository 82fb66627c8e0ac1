namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
  using Calbelia.ApplicationInterfacers.MicrosoftOutlook;
  using Calbelia.Mail;
  using Calbelia.Pen.ApplicationsConfiguration.Export;
  using Calbelia.Pen.Ink.Sdk;

  /// <summary>
  /// Base class for the creation of your own email object that respects the email contract.
  /// </summary>
  public class OutlookEmailObject : OutlookObject
  {
    /// <summary>
    /// Built once per process, so a change to the advertise setting needs a restart to take effect.
    /// </summary>
    protected static string m_advertisement;

    static OutlookEmailObject()
    {
      m_advertisement = string.Empty;

      ExportConfiguration advertisementCfg = new ExportConfiguration();
      if ( advertisementCfg.Advertise )
      {
        // The three leading newlines separate the footer from the content above it.
        m_advertisement = "\n\n\n" + Calbelia.Pen.Resources.Manager.GetString( "EmailAdvertisementLine1" ) + "\n" +
          Calbelia.Pen.Resources.Manager.GetString( "EmailAdvertisementLine2" ) + "\n" +
          Calbelia.Pen.Resources.Manager.GetString( "EmailAdvertisementLine3" ) + "\n" +
          Calbelia.Pen.Resources.Manager.GetString( "EmailAdvertisementLine4" ) + "\n\n";
      }
    }
    #region Constructor

    /// <summary>
    /// Initializes the email object.
    /// </summary>
    /// <param name="item">The Outlook object.</param>
    public OutlookEmailObject( IItem item )
      : base( item )
    {
    }
    #endregion

    #region IItem Specifications

    /// <summary>
    /// Specifies the settings to be applied when the handwritten data contain a tag.
    /// </summary>
    /// <param name="document">The document to be exported into Outlook.</param>
    /// <param name="exportAsText">The exporting action is an exporting as text.</param>
    /// <param name="tagInfo">The tag info.</param>
    protected override void SetFieldsButBody( IDocument document, bool exportAsText, ITagInfo tagInfo )
    {
      // The following properties needs to be set in order to finish the saving action:
      // The Subject
      // The To
      m_item.Subject = tagInfo.Header.Fields.Length > 0 ? tagInfo.Header.Fields[ 0 ].Text : string.Empty;
      // Header fields are positional: 0 subject, 1 recipients.
      m_item.To = tagInfo.Header.Fields.Length > 1 ? tagInfo.Header.Fields[ 1 ].Text : string.Empty;
    }

    /// <summary>
    /// Specifies the settings to be applied when the handwritten data do not contain a tag.
    /// </summary>
    /// <param name="document">The document to be exported into Outlook.</param>
    /// <param name="exportAsText">The exporting action is an exporting as text.</param>
    protected override void SetFieldsButBody( IDocument document, bool exportAsText )
    {
      // The following properties needs to be set in order to finish the saving action:
      // The Subject
      // The To

      if ( MailHelper.DefaultClientName != "Microsoft Outlook" )
      {
        // The default mail client is switched to Outlook when possible; a failure is ignored and
        // the export continues.
        try
        {
          MailHelper.DefaultClientName = "Microsoft Outlook";
        }
        catch { }
      }

      m_item.Subject = document.LssProperties.Subject;
      m_item.To = document.LssProperties.To;
      m_item.Cc = document.LssProperties.Cc;
      m_item.Bcc = document.LssProperties.Bcc;

      // Disables the aging.
      m_item.NoAging = true;
    }

    /// <summary>
    /// Specifies how to set the body as Image.
    /// </summary>
    /// <param name="document">The document to be exported.</param>
    protected override void SetBodyAsImage( IDocument document )
    {
      if ( m_advertisement != string.Empty )
      {
        // The plain-text footer is set before the base class adds the images, so the base class
        // can build on this body.
        m_item.Body = m_advertisement;
      }

      base.SetBodyAsImage( document );
    }
    #endregion
  }
}
