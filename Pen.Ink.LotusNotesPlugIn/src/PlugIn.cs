/*
 * Exports selected pen documents into Lotus Notes as e-mail memos, calendar entries or to-do
 * tasks. Run opens a Notes session (application, workspace, mail database) into the three private
 * fields. It then resolves the actual selection through a SelectionHelper built around an
 * ExportDataDialog and dispatches on the action id. Its finally block tears the session down, so
 * the fields are only valid during one Run call. Each Create method loops over the selected
 * documents and composes one Notes document per item, filling the header from the export context's
 * tag info or from the document's Lss properties, then passes the body to one of the two SetBody
 * overloads. A failure on any item is wrapped in LotusNotesPlugInException with the document name,
 * which ends the loop, and Run logs it instead of rethrowing.
 */
using System;
using System.Data;
using System.Runtime.Serialization ;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

using Calbelia.PlugIns;
using Calbelia.Mail;
using Calbelia.Pen;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using PenConfiguration = Calbelia.Pen.ApplicationsConfiguration;
using Calbelia.Persistence;
using LIAPI = Calbelia.ApplicationInterfacers.LotusNotes;
using HWD = Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.PlugIns.LotusNotes
{
    /// <summary>
    /// Plug-in specific exception that carries the document name and the Notes error text; Run
    /// catches it and logs only its message.
    /// </summary>
    [Serializable()]
    public class LotusNotesPlugInException : PlugInException
    {
        public LotusNotesPlugInException() : base() { }
        public LotusNotesPlugInException(string message) : base(message)   {     }
        public LotusNotesPlugInException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Together with the Serializable attribute, this constructor supports the standard .NET
        /// exception serialization pattern.
        /// </summary>
        public LotusNotesPlugInException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }

    /// <summary>
    /// Holds Notes handles only between InitializeLotusNotes and CleanUpLotusNotes inside a single
    /// Run call; no Notes state is kept between calls.
    /// </summary>
    public class PlugIn : AbstractPlugIn
    {
        #region Private fields

        /// <summary>
        /// These three handles are set by InitializeLotusNotes and disposed and nulled by
        /// CleanUpLotusNotes; the private properties below read them without null checks, so they
        /// are only usable while Run is executing.
        /// </summary>
        private LIAPI.IApplication m_application;
        private LIAPI.IWorkspace m_workspace;
        private LIAPI.IDatabase m_database;

        #endregion

        #region Private properties

        /// <summary>
        /// Read by the Create methods for the mail server, mail file and compose calls; it is null
        /// outside Run.
        /// </summary>
        private LIAPI.IApplication LotusNotesApplication
        {
            get
            {
                return m_application;
            }
        }
        private LIAPI.IWorkspace LotusNotesWorkspace
        {
            get
            {
                return m_workspace;
            }
        }
        private LIAPI.IDatabase LotusNotesDatabase
        {
            get
            {
                return m_database;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only hands the platform to AbstractPlugIn; the Platform used below for logging is
        /// inherited from there.
        /// </summary>
        public PlugIn(IPlatform platform)
            : base(platform)
        {
        }

        #endregion

        #region Implement IPlugIn

        /// <summary>
        /// Nothing to release here, because Run already disposes every Notes object before it
        /// returns.
        /// </summary>
        public override void Dispose()
        { }

        /// <summary>
        /// Always returns null; the result of an action is the Notes document it composes. When the
        /// first parameter is an IExportContext it supplies the tag info and the text-or-image
        /// choice, otherwise the Create methods fall back to Lss properties and text export.
        /// </summary>
        public override object Run(IAction action, ISelection selection, object[] parameters)
        {
            try
            {
                // Notes is started before the action id is checked, so even an unknown id opens a
                // Notes session and then closes it in finally.
                InitializeLotusNotes();

                // GetActualSelection may replace exportContext through its ref parameter, so the
                // context read below can be overwritten before the Create methods see it.
                ISelectionHelper selectionHelper = new Calbelia.Pen.Ink.PlugIns.Utilities.SelectionHelper(new ExportDataDialog());
                ISelection actualSelection = null;

                IExportContext exportContext = null;
                // The type check means a wrong-typed or missing parameter leaves exportContext
                // null instead of throwing.
                if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
                {
                    exportContext = parameters[0] as IExportContext;
                }

                // All three cases resolve the selection the same way; a null selection returns
                // early, and finally still runs CleanUpLotusNotes.
                switch (action.Id)
                {
                    case "CreateEmail":
                        {
                            //Check Activity selection is empty or not
                            actualSelection = selectionHelper.GetActualSelection(selection, ref exportContext);
                            if (actualSelection == null)
                            {
                                return null;
                            }

                            CreateEmail(actualSelection, exportContext);
                        }
                        break;

                    case "CreateCalendarEntry":
                        {
                            //Check Activity selection is empty or not
                            actualSelection = selectionHelper.GetActualSelection(selection, ref exportContext);
                            if (actualSelection == null)
                            {
                                return null;
                            }

                            CreateCalendarEntry(actualSelection, exportContext);
                        }
                        break;

                    case "CreateToDoEntry":
                        {
                            //Check Activity selection is empty or not
                            actualSelection = selectionHelper.GetActualSelection(selection, ref exportContext);
                            if (actualSelection == null)
                            {
                                return null;
                            }
                            
                            CreateToDoEntry(actualSelection, exportContext);
                        }
                        break;
                    default:
                        {
                            // Unknown ids are only logged, and the method still returns null.
                            Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
                        }
                        break;
                }
            }
            catch (LotusNotesPlugInException locEx)
            {
                // The message already names the document and the Notes error, so only the message
                // is logged.
                Platform.LogMessage(true, locEx.Message);
            }
            catch (Exception ex)
            {
                // Any other failure, including a Notes startup failure not wrapped by
                // InitializeLotusNotes, is logged instead of reaching the caller.
                Platform.LogMessage(true, (ex.Message));
            }
            finally
            {
                // Runs after the early returns inside the switch as well, so no Notes handle
                // outlives Run.
                CleanUpLotusNotes();
            }
            return null;
        }

        #endregion
        #region Pivate methodss
        /// <summary>
        /// Builds a separate document holding only the body strokes so they can be rendered as
        /// images. It works through the HWD adapters: the document is cloned, page 0 of the clone
        /// is emptied, and clones of the body strokes are inserted into page 0's drawing area at
        /// index 0. Only page 0 is emptied and refilled.
        /// </summary>
        private Calbelia.Pen.Ink.Sdk.IDocument GetBodyAsDocument(Calbelia.Pen.Ink.Sdk.IDocument doc, Calbelia.Pen.Ink.Sdk.IStroke[] bodyStrokes)
        {
            HWD.IDocument pinkDoc = (HWD.IDocument)doc.GetAdapter(typeof(HWD.IDocument));
            
            // Cloning first matters because the next step deletes strokes; without it the user's
            // own document would lose its ink.
            pinkDoc = (HWD.IDocument) pinkDoc.Clone();

            //Delete all strokes
            pinkDoc.Pages[0].DeleteAllStrokes();

            //Create a stroke list from body strokes
            HWD.IPageStrokeList pinkStrokeList = HWD.Factory.CreatePageStrokeList();
            foreach (Calbelia.Pen.Ink.Sdk.IStroke bodyStroke in bodyStrokes)
            {
                HWD.IStroke pinkStroke = (HWD.IStroke)bodyStroke.GetAdapter(typeof(HWD.IStroke));
                // Each stroke is cloned, so the new page gets its own copies rather than the
                // source stroke objects.
                pinkStrokeList.Add( (HWD.IStroke) pinkStroke.Clone() );
            }

            //Insert the stroke list to the page
            pinkDoc.Pages[0].InsertStrokes(pinkStrokeList, pinkDoc.Pages[0].Areas.Drawing, 0);

            //Return a new IDocument object with the modified underlying HWD.IDocument
            return (Calbelia.Pen.Ink.Sdk.IDocument)pinkDoc.GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument));
        }

        /// <summary>
        /// Writes the body for documents exported without tag info. The text is built from the
        /// first recognition candidate of each page that has candidates, each followed by CRLF.
        /// noOCRText stays true unless some page yields non-empty text. Text goes into the body
        /// only when exportAsText is set and some text exists. Otherwise the optional advertisement
        /// is written and every page is attached as a JPEG. Example: page texts "a" and "" give
        /// "a\r\n\r\n" as text, while pages whose texts are all empty fall back to images even with
        /// exportAsText.
        /// </summary>
        private void SetBody(Calbelia.Pen.Ink.Sdk.IDocument doc, 
                             Calbelia.ApplicationInterfacers.LotusNotes.IDocument lotusNotesDoc,
                             bool exportAsText,
                             string advertisement)
        {
            string docText = string.Empty;
            bool noOCRText = true;
            foreach (IPage page in doc.Pages)
            {
                // A page with no candidates adds nothing, not even a line break.
                if (page.Areas.Drawing.Segment.Candidates.Count != 0)
                {
                    // Only candidate 0 of each page is used.
                    string pageText = page.Areas.Drawing.Segment.Candidates[0].Text;
                    if (pageText != string.Empty)
                    {
                        noOCRText = false;
                    }
                    docText = docText + pageText + "\r\n";
                }
            }

            // Recognition that produced no text at all always falls back to images, so an export
            // is never left empty of content.
            if (exportAsText && !noOCRText)
            {
                lotusNotesDoc.GotoBodyField();
                lotusNotesDoc.FieldSetTextBody(docText);
            }
            else
            {
                // An empty advertisement writes nothing before the images.
                if (advertisement != string.Empty)
                {
                    lotusNotesDoc.FieldSetTextBody(advertisement);
                }
                AddImageAttachments(doc, lotusNotesDoc);
            }
        }

        /// <summary>
        /// Writes the body for tag-based export, driven by tagInfo.Body rather than by page
        /// recognition. There are three cases. With no text and no strokes, the empty text is
        /// written. With strokes but no text, the body strokes always become images, whatever
        /// exportAsText says. With text present, the text is written when exportAsText is set, and
        /// the body strokes become images otherwise. In both image cases a non-empty advertisement
        /// is written before the attachments.
        /// </summary>
        private void SetBody(Calbelia.Pen.Ink.Sdk.IDocument doc, 
                             Calbelia.Pen.Ink.Sdk.ITagInfo tagInfo, 
                             Calbelia.ApplicationInterfacers.LotusNotes.IDocument lotusNotesDoc, bool exportAsText, string advertisement)
        {
            // The body field is selected before any branch writes to it, including the image
            // imports.
            lotusNotesDoc.GotoBodyField();
            if (tagInfo.Body.Text == string.Empty && tagInfo.Body.Strokes.Length == 0)
            {
                // The text is empty here, so this writes an empty body.
                lotusNotesDoc.FieldSetTextBody(tagInfo.Body.Text);
            }
            else if (tagInfo.Body.Text == string.Empty && tagInfo.Body.Strokes.Length > 0)
            {
                if ( advertisement != string.Empty )
                {
                    lotusNotesDoc.FieldSetTextBody(advertisement);
                }
                // Only the tagged body strokes are rendered, not the whole page, through a
                // stripped copy of the document.
                AddImageAttachments(GetBodyAsDocument(doc, tagInfo.Body.Strokes), lotusNotesDoc);
            }
            else
            {
                if (exportAsText)
                {
                    lotusNotesDoc.FieldSetTextBody(tagInfo.Body.Text);
                }
                else
                {
                    if ( advertisement != string.Empty )
                    {
                        lotusNotesDoc.FieldSetTextBody(advertisement);
                    }
                    AddImageAttachments(GetBodyAsDocument(doc, tagInfo.Body.Strokes), lotusNotesDoc);
                }
            }
        }

        /// <summary>
        /// Composes one memo per selected document in the application's mail file on its mail
        /// server. With tag info, header field 0 is the subject and field 1 the send-to list.
        /// Without it, subject, To, Cc and Bcc come from the document's Lss properties. Around each
        /// memo the default mail client name is switched to "Lotus Notes" and then put back in
        /// finally.
        /// </summary>
        private void CreateEmail(ISelection selection, IExportContext exportContext)
        {
            // Read once before the loop, so every iteration restores the value found at entry and
            // not a value set by an earlier iteration.
            string originalDefaultClientName = MailHelper.DefaultClientName ;
            PenConfiguration.Export.ExportConfiguration exportConfiguration = new PenConfiguration.Export.ExportConfiguration() ;
            string emailAdvertisement = string.Empty;
            // The advertisement is built only when the export configuration enables it: three line
            // feeds, then four resource lines joined by line feeds. Only e-mails get it; the
            // calendar and to-do paths pass an empty string.
            if ( exportConfiguration.Advertise )
            {
                emailAdvertisement = "\n\n\n" + Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine1") + "\n" + 
                                                Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine2") + "\n" +
                                                Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine3") + "\n" +
                                                Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine4");
            }

            foreach (ISelectedItem selectedItem in selection.SelectedItems)
            {
                IDocument doc = (IDocument)selectedItem.Object;
                // Documents whose strokes are not loaded are loaded through DocumentSerializer
                // first, so that rendering and recognition text in SetBody have the page content.
                if (doc.IncludesStrokes == false)
                {
                    DocumentSerializer.Load(doc);
                }

                LIAPI.IDocument lotusNotesDoc = null;
                try
                {
                    // A SecurityException while switching the default client is only logged, and
                    // the memo is still composed.
                    if (Calbelia.Mail.MailHelper.DefaultClientName != "Lotus Notes")
                    {
                        try
                        {
                            Calbelia.Mail.MailHelper.DefaultClientName = "Lotus Notes";
                        }
                        catch ( System.Security.SecurityException e )
                        {
                            Platform.LogMessage(true, "Failed to set Lotus Notes as default: " + e.Message );
                        }
                    }

                    lotusNotesDoc = LotusNotesWorkspace.ComposeMemoDocument(LotusNotesApplication.MailServer, LotusNotesApplication.MailFile);
                    ITagInfo tagInfo = null;
                    bool exportAsText = true;
                    if (exportContext != null)
                    {
                        exportAsText = exportContext.ExportAsText;
                        tagInfo = exportContext.TagInfo;
                    }

                    if (tagInfo != null )
                    {
                        string subject = string.Empty;
                        // A missing field leaves an empty string; for example, a header with only
                        // one field gives a subject and an empty send-to.
                        if (tagInfo.Header.Fields.Length > 0)
                        {
                            subject = tagInfo.Header.Fields[0].Text;
                        }
                        string sendTo = string.Empty;
                        if (tagInfo.Header.Fields.Length > 1)
                        {
                            sendTo = tagInfo.Header.Fields[1].Text;
                        }

                        lotusNotesDoc.FieldSetTextSubject(subject);
                        lotusNotesDoc.FieldSetTextEnterSendTo(sendTo);

                        SetBody(doc, tagInfo, lotusNotesDoc, exportAsText, emailAdvertisement);
                    }
                    else
                    {
                        // Without tag info, all four address and subject fields are set; the tag
                        // path sets no Cc or Bcc.
                        lotusNotesDoc.FieldSetTextSubject(doc.LssProperties.Subject);
                        lotusNotesDoc.FieldSetTextEnterSendTo(doc.LssProperties.To);
                        lotusNotesDoc.FieldSetTextEnterCopyTo(doc.LssProperties.Cc);
                        lotusNotesDoc.FieldSetTextEnterBlindCopyTo(doc.LssProperties.Bcc);

                        SetBody(doc, lotusNotesDoc, exportAsText, emailAdvertisement);
                    }
                }
                catch (Exception e)
                {
                    // Rethrowing ends the loop, so later documents are not exported, but the
                    // finally below still disposes this memo and restores the mail client.
                    throw new LotusNotesPlugInException(string.Format("Failed to create e-mail from '{0}': {1}", doc.FullName, e.Message), e);
                }
                finally
                {
                    // Each memo is disposed on every path, including after a failed compose where
                    // it may still be null.
                    if (lotusNotesDoc != null)
                    {
                        lotusNotesDoc.Dispose();
                    }
                    // Compared first, so the setting is written back only when this iteration
                    // changed it.
                    if ( Calbelia.Mail.MailHelper.DefaultClientName != originalDefaultClientName )
                    {
                        try
                        {
                            Calbelia.Mail.MailHelper.DefaultClientName = originalDefaultClientName;
                        }
                        catch ( System.Security.SecurityException e )
                        {
                            Platform.LogMessage(true, "Failed to restore default e-mail client: " + e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Composes one calendar document per item. With tag info, the header fields are subject,
        /// date, start time and end time. Start date and end date both get the same date, and only
        /// the time-of-day parts of the times are used. Without tag info, values come from Lss
        /// properties, where MinValue marks an unset date or time and leaves that Notes field
        /// untouched, and Reminder sets the alarm.
        /// </summary>
        private void CreateCalendarEntry(ISelection selection, IExportContext exportContext)
        {
            foreach (ISelectedItem selectedItem in selection.SelectedItems)
            {
                IDocument doc = (IDocument)selectedItem.Object;
                if (doc.IncludesStrokes == false)
                {
                    DocumentSerializer.Load(doc);
                }

                LIAPI.IDocument lotusNotesDoc = null;
                try
                {
                    lotusNotesDoc = LotusNotesWorkspace.ComposeCalendarDocument(LotusNotesApplication.MailServer, LotusNotesApplication.MailFile);
                    ITagInfo tagInfo = null;
                    bool exportAsText = true;
                    if (exportContext != null)
                    {
                        exportAsText = exportContext.ExportAsText;
                        tagInfo = exportContext.TagInfo;
                    }

                    if (tagInfo != null)
                    {
                        string subject = string.Empty;
                        if (tagInfo.Header.Fields.Length > 0)
                        {
                            subject = tagInfo.Header.Fields[0].Text;
                        }
                        // Defaults to now; an unparsable date string is ignored without any
                        // message and keeps now.
                        DateTime date = DateTime.Now;
                        if (tagInfo.Header.Fields.Length > 1)
                        {
                            string dateString = tagInfo.Header.Fields[1].Text;
                            try
                            {
                                date = DateTime.Parse(dateString);
                            }
                            catch
                            {
                            }
                        }
                        // Both times default to now, so with fewer than three header fields the
                        // entry starts and ends at the current time of day.
                        DateTime startTime = DateTime.Now;
                        DateTime endTime = DateTime.Now;
                        bool startTimeParsed = true;
                        // A missing or invalid time is derived from the other one with a one-hour
                        // span. Example: start "10:00" with no end field parses the start, the
                        // empty end fails, so the end becomes 11:00. With an invalid start and end
                        // "15:00", the end parses and the start becomes 14:00. With both invalid,
                        // the end becomes now plus one hour and the start returns to now.
                        if (tagInfo.Header.Fields.Length > 2)
                        {
                            string startTimeString = tagInfo.Header.Fields[2].Text;
                            // A missing fourth field yields an empty string, which fails to parse
                            // and takes the one-hour default.
                            string endTimeString = tagInfo.Header.Fields.Length > 3 ? tagInfo.Header.Fields[3].Text : string.Empty;

                            try
                            {
                                startTime = DateTime.Parse(startTimeString);
                            }
                            catch
                            {
                                startTimeParsed = false;
                            }
                            try
                            {
                                endTime = DateTime.Parse(endTimeString);
                            }
                            catch
                            {
                                // Uses startTime as it stands: either the parsed value or, after a
                                // failed parse, the unchanged now default.
                                endTime = startTime.Add(new TimeSpan(1, 0, 0));
                            }
                            // The start is fixed last, from the end, so a valid end time decides
                            // the start when the start could not be parsed.
                            if (!startTimeParsed)
                            {
                                startTime = endTime.Subtract(new TimeSpan(1, 0, 0));
                            }
                        }

                        lotusNotesDoc.FieldSetTextSubject(subject);
                        lotusNotesDoc.FieldSetTextStartDate(date);
                        // The end date equals the start date, so a tag-based entry never spans
                        // days.
                        lotusNotesDoc.FieldSetTextEndDate(date);
                        // Only TimeOfDay is passed on; the date part of a parsed time is dropped.
                        lotusNotesDoc.FieldSetTextStartTime(startTime.TimeOfDay);
                        lotusNotesDoc.FieldSetTextEndTime(endTime.TimeOfDay);

                        // No advertisement is added to calendar entries.
                        SetBody(doc, tagInfo, lotusNotesDoc, exportAsText, string.Empty);
                    }
                    else
                    {
                        lotusNotesDoc.FieldSetTextSubject(doc.LssProperties.Subject);
                        // DateTime.MinValue and TimeSpan.MinValue stand for unset properties, so
                        // these fields keep whatever Notes composed by default.
                        if (doc.LssProperties.CalendarDate != DateTime.MinValue)
                        {
                            lotusNotesDoc.FieldSetTextStartDate(doc.LssProperties.CalendarDate);
                            lotusNotesDoc.FieldSetTextEndDate(doc.LssProperties.CalendarDate);
                        }
                        if (doc.LssProperties.CalendarStartTime != TimeSpan.MinValue)
                        {
                            lotusNotesDoc.FieldSetTextStartTime(doc.LssProperties.CalendarStartTime);
                        }
                        if (doc.LssProperties.CalendarEndTime != TimeSpan.MinValue)
                        {
                            lotusNotesDoc.FieldSetTextEndTime(doc.LssProperties.CalendarEndTime);
                        }
                        if (doc.LssProperties.Reminder == true)
                        {
                            lotusNotesDoc.FieldSetTextAlarm();
                        }

                        SetBody(doc, lotusNotesDoc, exportAsText, string.Empty);
                    }
                }
                catch (Exception e)
                {
                    throw new LotusNotesPlugInException(string.Format("Failed to create calendar entry from '{0}': {1}", doc.FullName, e.Message), e);
                }
                finally
                {
                    if (lotusNotesDoc != null)
                    {
                        lotusNotesDoc.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Composes one task per item, like the calendar path but with only a subject and a due
        /// date. With tag info, header field 1 is parsed as the due date, falling back to now when
        /// it is missing or unparsable. Without tag info, the Lss due date is set only when it is
        /// not MinValue, and Reminder sets the alarm.
        /// </summary>
        private void CreateToDoEntry(ISelection selection, IExportContext exportContext)
        {
            foreach (ISelectedItem selectedItem in selection.SelectedItems)
            {
                IDocument doc = (IDocument)selectedItem.Object;
                if (doc.IncludesStrokes == false)
                {
                    DocumentSerializer.Load(doc);
                }

                LIAPI.IDocument lotusNotesDoc = null;
                try
                {
                    lotusNotesDoc = LotusNotesWorkspace.ComposeTaskDocument(LotusNotesApplication.MailServer, LotusNotesApplication.MailFile);
                    ITagInfo tagInfo = null;
                    bool exportAsText = true;
                    if (exportContext != null)
                    {
                        exportAsText = exportContext.ExportAsText;
                        tagInfo = exportContext.TagInfo;
                    }

                    if (tagInfo != null)
                    {
                        string subject = string.Empty;
                        if (tagInfo.Header.Fields.Length > 0)
                        {
                            subject = tagInfo.Header.Fields[0].Text;
                        }
                        // Unlike the Lss path, the tag path always sets a due date, using now as
                        // the default.
                        DateTime date = DateTime.Now;
                        if (tagInfo.Header.Fields.Length > 1)
                        {
                            string dateString = tagInfo.Header.Fields[1].Text;
                            try
                            {
                                date = DateTime.Parse(dateString);
                            }
                            catch
                            {
                            }
                        }

                        lotusNotesDoc.FieldSetTextSubject(subject);
                        lotusNotesDoc.FieldSetTextDueDate(date);

                        // No advertisement is added to tasks.
                        SetBody(doc, tagInfo, lotusNotesDoc, exportAsText, string.Empty);
                    }
                    else
                    {
                        lotusNotesDoc.FieldSetTextSubject(doc.LssProperties.Subject);
                        if (doc.LssProperties.ToDoDueDate != DateTime.MinValue)
                        {
                            lotusNotesDoc.FieldSetTextDueDate(doc.LssProperties.ToDoDueDate);
                        }
                        if (doc.LssProperties.Reminder == true)
                        {
                            lotusNotesDoc.FieldSetTextAlarm();
                        }

                        SetBody(doc, lotusNotesDoc, exportAsText, string.Empty);
                    }
                }
                catch (Exception e)
                {
                    throw new LotusNotesPlugInException(string.Format("Failed to create to do entry from '{0}': {1}", doc.FullName, e.Message), e);
                }
                finally
                {
                    if (lotusNotesDoc != null)
                    {
                        lotusNotesDoc.Dispose();
                    }
                }
            }
        }

        //Create Lotus Notes application, workspace database and show application
        private void InitializeLotusNotes()
        {
            // Create application and workspace
            m_application = LIAPI.Application.Create();
            // The application is created first, because the workspace location and the mail
            // database are both taken from it.
            m_workspace = LIAPI.Workspace.Create();
            m_application.Show();
            // The workspace is switched to the application's location before the mail database is
            // opened from the application's MailServer and MailFile.
            m_workspace.SetCurrentLocation(m_application.Location);

            // A TargetInvocationException (raised when a call made through reflection throws) is
            // unwrapped so the logged message is the inner Notes error. Handles already created
            // stay in the fields for CleanUpLotusNotes to dispose.
            try
            {
                m_database = LotusNotesWorkspace.OpenDatabase(m_application.MailServer,
                        m_application.MailFile);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw new LotusNotesPlugInException(e.InnerException.Message);
            }
        }

        /// <summary>
        /// Disposes in reverse order of creation: database, then workspace, then application. The
        /// null checks let it run after a partial initialization, and nulling each field keeps a
        /// second call from disposing twice.
        /// </summary>
        private void CleanUpLotusNotes()
        {
            if (m_database != null)
            {
                m_database.Dispose();
                m_database = null;
            }
            if (m_workspace != null)
            {
                m_workspace.Dispose();
                m_workspace = null;
            }
            if (m_application != null)
            {
                m_application.Dispose();
                m_application = null;
            }
        }

        /// <summary>
        /// Renders every page of doc to a JPEG in the temp folder, imports it into the Notes body
        /// and deletes the file. A file name is a fresh GUID, a dash and the document name without
        /// extension, plus a three-digit one-based page number when there are several pages. For
        /// example, page index 1 of "Plan.pen" becomes "&lt;guid&gt;-Plan-002.jpg".
        /// </summary>
        private void AddImageAttachments(IDocument doc, LIAPI.IDocument lotusNotesDoc)
        {
            // One GUID per call keeps repeated exports of the same document from reusing a file
            // name; pages of one call differ only by their suffix.
            string imageFilePattern = Guid.NewGuid().ToString();

            lotusNotesDoc.GotoBodyField();
            foreach (IPage page in doc.Pages)
            {
                string fileName = imageFilePattern + "-" + System.IO.Path.GetFileNameWithoutExtension(doc.Name);
                if (doc.Pages.Count > 1)
                {
                    fileName += "-" + (page.Index + 1).ToString("000");
                }

                fileName += ".jpg";
                string filePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

                
                // Page comments are drawn into the image, at the resolution set in the export
                // configuration.
                IImageGeneration imageGeneration = ImageGeneratorFactory.Create(page.Areas.Drawing);
                imageGeneration.IncludePageComments = true;

                Bitmap pageImage = imageGeneration.GetBitmap((float)Calbelia.Pen.Configuration.Export.ImageResolution);

                ImageSerializer.SaveAs(pageImage, filePath, ImageFormat.Jpeg);
                
                // The image is imported at the current position in the body field, after any
                // advertisement text. If saving or importing throws, the delete is skipped and the
                // exception reaches the calling Create method.
                lotusNotesDoc.ImportJpegImage(filePath);
                System.IO.File.Delete(filePath);
            }
        }
        #endregion
    }
}
