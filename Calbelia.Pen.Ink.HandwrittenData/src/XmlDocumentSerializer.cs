/*
 * Reads pen documents from XML files into a Document and writes them back. Load picks a path by
 * ModelType: None does nothing, the three lightweight models each have a streaming loader that
 * reads only what they need, and any other model does a full parse that hands each section to a
 * version-specific serializer from a factory method. Every loader clears the Document, sets its
 * Model and checks the Doc element's version attribute, rejecting versions VersionManager does not
 * support. Save builds the whole XML in memory, checks free disk space and then writes the file.
 * Loaders cast IDocument to Document and IPage to Page, so they need those concrete types.
 */
using System;
using System.IO; 
using System.Globalization; 
using System.Xml;
using System.Text;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.IO;
using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract; 

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Implements IDocumentSerialization over XmlTextReader and XmlTextWriter. The factory methods
	/// are virtual, so a subclass can swap the serializer used for each section.
	/// </summary>
	internal class XmlDocumentSerializer : IDocumentSerialization
	{
		#region XmlTags
		/// <summary>
		/// Holds the Doc element name and its version attribute as constants. Every other tag is
		/// written as a string literal in the switch statements.
		/// </summary>
		private class XmlTags
		{
			#region Doc
			public class DocNode
			{
				public const string Name = "Doc";
				#region version attribute
				public class VersionAttribute
				{
					public const string Name = "version";
				}
				#endregion
			}
			#endregion
		}
		#endregion
		#region Loadings
		/// <summary>
		/// throw an exception if the xml format is not Document 
		/// </summary>
		/// <param name="path">path</param>
		public IDocument Load(string path)
		{
			// Uses ModelType.All, so the whole document is loaded, not a lightweight view.
			return ( Load(path, ModelType.All) );
		}

		public IDocument Load(string path, ModelType model)
		{
			// The Document is created with the path, and Load then reads the file at doc.FullName.
			IDocument doc = new Document(path, model);
			Load(doc, model);
			return (doc);
		}

		public void Load(IDocument doc)
		{
			Load(doc, ModelType.All);
		}

		public void Load(IDocument doc, ModelType model)
		{
			// Returns with the document untouched: it is not cleared and its Model is not set.
			if(model == ModelType.None)
				return;
			if(model == ModelType.ShortInfoOnly)
			{
				// Lightweight loaders open their own readers, and any error they raise reaches the
				// caller as a PenFileLoadException carrying the file name.
				try
				{
					LoadShortInfoOnly(doc);
				}
				catch(Exception exception)
				{
					throw new PenFileLoadException(exception.Message, doc.FullName, exception);
				}
			}
			else if(model == ModelType.DownloadInfoOnly)
			{
				try
				{
					LoadDownloadInfoOnly(doc);
				}
				catch(Exception exception)
				{
					throw new PenFileLoadException(exception.Message, doc.FullName, exception);
				}
			}
			else if(model == ModelType.PrivateDataOnly)
			{
				try
				{
					LoadPrivateDataOnly(doc);
				}
				catch(Exception exception)
				{
					throw new PenFileLoadException(exception.Message, doc.FullName, exception);
				}
			}
			else
			{
				XmlTextReader reader = null;
				try
				{
					// Sits inside the try, so a missing file also surfaces as a
					// PenFileLoadException.
					Require.IsTrue(File.Exists(doc.FullName));
					((Document)doc).Clear();
                    ((Document)doc).Model = model;
					// XmlTextReader treats the string as a URI, so '%' must be escaped first (see
					// GetEscapedFileName).
					reader = new XmlTextReader(GetEscapedFileName(doc.FullName));
					reader.WhitespaceHandling = WhitespaceHandling.None;
					// With no resolver, external entities and DTDs are not fetched while parsing.
					reader.XmlResolver = null;

					// doLoop is cleared at the closing Doc tag. moveToNextTag turns false at end
					// of stream. skip is set after reader.Skip(), which already leaves the reader
					// on the next sibling, so the following iteration must not call Read() or that
					// sibling would be lost.
					bool doLoop = true;
					bool moveToNextTag = true;
					bool skip = false;
					while (doLoop && moveToNextTag != false)
					{
						if (!skip)
						{
							moveToNextTag = reader.Read();
						}
						else
						{
							skip = false;
						}
						
						if(moveToNextTag)
						{
							// reader.Name matches both start and end tags, which is why each case
							// checks NodeType.
							switch (reader.Name)
							{
								case XmlTags.DocNode.Name :  
                                    // Any non-Element node named Doc, such as the closing tag,
                                    // ends the loop in the else branch below.
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (reader.MoveToAttribute(XmlTags.DocNode.VersionAttribute.Name))
                                        {
                                            FileVersion thisVersion = null;
                                            string versionString = reader.Value;

                                            // A malformed version string is turned into
                                            // InvalidVersionPenFileLoadException. The outer catch
                                            // then wraps that as the inner exception of a
                                            // PenFileLoadException.
                                            try
                                            {
                                                thisVersion = new FileVersion(versionString);
                                            }
                                            catch (FormatException e)
                                            {
                                                throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                            }                     
                                        
                                            if (VersionManager.SupportVersion(thisVersion))
                                            {
                                                ((Document)doc).Version = thisVersion;

                                                // A 1.0 file keeps its single page directly under
                                                // Doc, so the page serializer reads it from the
                                                // current reader position. Later versions list their
                                                // pages under a Pages element instead.
                                                if (doc.Version == VersionManager.FileVersion_1_0)
                                                {
                                                    XmlPageSerializer pageSerializer = new XmlPageSerializer_1_0(reader);
                                                    doc.Pages.Add(pageSerializer.Read(model));
                                                }
                                            }
                                            else
                                            {
                                                // version format not supported
                                                throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                            }
                                        }
                                        else
                                        {
                                            // version attribute not found
                                            throw new InvalidVersionPenFileLoadException(doc.FullName, string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        // Doc is an empty element
                                        doLoop = false;
                                    }
									break; 
						
								case "Pages" :  
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        // The 2.0 reader is chosen only for version 2.0; any other
                                        // version gets the 3.0 reader.
                                        XmlPagesSerializer pageSerializer = CreatePagesReader(reader, doc.Version);
                                        pageSerializer.Read(doc.Pages, model);
                                    }
									break; 

								case "EditEmbedTags" :  
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (model != ModelType.DownloadInfoOnly)
                                        {
                                            XmlEditableDocInfoSerializer infoSerializer = CreateEditableDocInfoReader(reader);
                                            infoSerializer.Read(doc.Properties);
                                        }
                                        else
                                        {
                                            reader.Skip();
                                            skip = true;
                                        }
                                    }
									break; 

								case "History" :  
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (model != ModelType.DownloadInfoOnly)
                                        {
                                            XmlHistorySerializer historySerializer = CreateHistoryReader(reader);
                                            historySerializer.Read(doc.History);
                                        }
                                        else
                                        {
                                            reader.Skip();
                                            skip = true;
                                        }
                                    }
									break;

							    // private data set
								case "PrivateDataSet":
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        // A PrivateDataSet element is read into the document-level
                                        // set here, wherever it appears in the file.
                                        XmlPrivateDataSetSerializer serializer = CreatePrivateDataSetReader(reader);
                                        serializer.Read(doc.PrivateDataSet);
                                    }
									break;
							}
						}
					} //while
				}
				catch(Exception exception)
				{
					// Every failure in the full parse, including the version exceptions thrown
					// above, reaches the caller as a PenFileLoadException with the file name.
					throw new PenFileLoadException(exception.Message, doc.FullName, exception);
				}
				finally
				{
					// reader is still null if the failure happened before it was constructed.
					if(reader != null)
						reader.Close();
				}
			}
		} 

		/// <summary>
		/// Replaces each '%' with Uri.HexEscape('%'), which gives "%25". For example, "a%b.xml"
		/// becomes "a%25b.xml", so the URI-based reader decodes it back to the real file name.
		/// </summary>
		private string GetEscapedFileName(string path)
		{
			//Required to avoid bug in .net framework when file name contains a % character
			return path.Replace('%'.ToString(), System.Uri.HexEscape('%'));
		}

		private void LoadDownloadInfoOnly(IDocument doc)
		{
			int curPageIndex = 0;
			// Defaults to 1 when Pages has no count attribute, so the first Page read is treated
			// as the last. For example, count="3" gives indices 0, 1 and 2, and index 2 closes the
			// reader.
			int pageCount = 1;

			((Document)doc).Clear();
            ((Document)doc).Model = ModelType.DownloadInfoOnly;
			IPage page;

			XmlTextReader reader = new XmlTextReader(GetEscapedFileName(doc.FullName));
			reader.WhitespaceHandling = WhitespaceHandling.None;
			reader.XmlResolver = null;
			
			bool doLoop = true;
			
			/// if model is ModelType.DownloadInfoOnly, load only Pages and first Page.
			bool skip = false;
			while (doLoop)
			{
				if (!skip)
				{
					doLoop = reader.Read();
				}
				else
				{
					skip = false;
				}
			
				if (doLoop)
				{
					switch (reader.Name)
					{
						case  XmlTags.DocNode.Name :   
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.MoveToAttribute(XmlTags.DocNode.VersionAttribute.Name))
                                {
                                    FileVersion thisVersion = null;
                                    string versionString = reader.Value;

                                    try
                                    {
                                        thisVersion = new FileVersion(versionString);
                                    }
                                    catch (FormatException e)
                                    {
                                        throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                    }                     

                                    if (VersionManager.SupportVersion(thisVersion))
                                    {
                                        ((Document)doc).Version = thisVersion;

                                        if (doc.Version == VersionManager.FileVersion_1_0)
                                        {
                                            // In 1.0 the page flags are attributes of the Doc
                                            // element itself, and the reader is still positioned
                                            // there.
                                            page = new Page();
                                            ((Page)page).Model = doc.Model;
                                            LoadDownloadInfoOnly_1_0(reader, page);               
                                            // A 1.0 file has one page, so parsing stops once its
                                            // identity has been read.
                                            reader.Close(); 
                                            doLoop = false;

                                            doc.Pages.Add(page);
                                        }
                                    }
                                    else
                                    {
                                        // version format not supported
                                        throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                    }
                                }
                                else
                                {
                                    // version attribute not found
                                    throw new InvalidVersionPenFileLoadException(doc.FullName, string.Empty);
                                }
                            }
							break;
						case  "Pages" :  
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                // Parsed with the current culture; a non-numeric count throws, and
                                // Load wraps the exception.
                                if (reader.MoveToAttribute("count"))
                                    pageCount = Convert.ToInt32(reader.Value);
                            }
							break;
						case  "Page" :  
                            if (reader.NodeType != XmlNodeType.Element)
                                break;
                            // Computed before curPageIndex is incremented, so the comparison uses
                            // the zero-based index of this page.
                            bool lastPage = (curPageIndex == pageCount-1);

                            page = new Page();
                            ((Page)page).Model = doc.Model;
                            // The page is added to the document first and then filled in place by
                            // the call below.
                            doc.Pages.Add(page);

                            LoadDownloadInfoOnly_2_0(reader, page, lastPage);
                            if (lastPage)
                            {
                                reader.Close(); 
                                doLoop = false;
                            }

                            curPageIndex++;
							break; 
						default:
                            // Unknown elements, such as document-level EditEmbedTags or History,
                            // are skipped with their whole subtree.
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                reader.Skip();
                                skip = true;
                            }
							break;
					}
				}
			} //while
		}

		/// <summary>
		/// Requires the reader to be on a Page start tag. It reads the synchronizable and
		/// padFileProvided attributes with the invariant culture, then walks the children until the
		/// end of Identity (last page) or the end of Page. If either attribute is missing, it
		/// returns at once, leaving the outer loop to skip the page's children.
		/// </summary>
		private void LoadDownloadInfoOnly_2_0(XmlTextReader reader, IPage page, bool lastPage)
        {
            Require.AreEqual("Page", reader.Name);
            Require.AreEqual(XmlNodeType.Element, reader.NodeType);

            if(reader.MoveToAttribute("synchronizable"))
            {											
                page.Synchronizable = Convert.ToBoolean(reader.Value, CultureInfo.InvariantCulture);
                if (!reader.MoveToAttribute("padFileProvided"))
                {
                    return;
                }
                page.PadFileProvided = Convert.ToBoolean(reader.Value, CultureInfo.InvariantCulture);
            }
            else
            {
                // no information
                return;
            }

            bool doLoop = true;
			
            bool skip = false;
			while (doLoop)
			{
				if (!skip)
				{
					doLoop = reader.Read();
				}
				else
				{
					skip = false;
				}
			
				if(doLoop)
				{
					switch (reader.Name)
					{
						// On the last page, parsing stops at the end of Identity; the caller then
						// closes the reader, so nothing after Identity is read.
						case "Identity" :  
							// on the last page, stop after the identity.
							if(reader.NodeType == XmlNodeType.EndElement && lastPage)
								doLoop = false;
							break;

						case "Address" :  
							// ReadString returns the element's text content and moves the reader
							// past it.
							page.Address = reader.ReadString();
							break;

						case "PenId" :
                            page.PenId = reader.ReadString();
							break;
		
						case "CopyNb" :
                            // An empty CopyNb element gives 0; otherwise the text is parsed as an
                            // invariant-culture integer.
                            page.CopyNumber = reader.IsEmptyElement ? 0 : Convert.ToInt32(reader.ReadString(), CultureInfo.InvariantCulture);
							break;

						case "IoLocalGuid" :  
							page.IoLocalGuid = reader.ReadString();
							break;					
										
						// These cases use break without calling Skip(), so the loop goes on into
						// their child nodes, which the other cases then match.
						case "Paper" :  
							// skip Paper.
							break;
										
						case "Layers" :  
							// skip Layers.
							break;
										
						// For pages other than the last, the closing Page tag ends this loop, and
						// the outer loop reads on from there.
						case "Page" :  
							if(reader.NodeType == XmlNodeType.EndElement)
								doLoop = false;
							break;
						default:
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                reader.Skip();
                                skip = true;
                            }
							break;
					}
				}
			} //while
		}

		/// <summary>
		/// Reads the 1.0 layout, where the flags are the isManaged and PadFileProvided attributes
		/// of Doc and values are parsed with the fr-CH culture. It stops at the end of Identity.
		/// </summary>
		private void LoadDownloadInfoOnly_1_0(XmlTextReader reader, IPage page)
		{			
			if(reader.MoveToAttribute("isManaged"))
			{											
				page.Synchronizable = Convert.ToBoolean(reader.Value, new CultureInfo("fr-CH", false));
				if(!reader.MoveToAttribute("PadFileProvided"))
					return;

				page.PadFileProvided = Convert.ToBoolean(reader.Value, new CultureInfo("fr-CH", false));
			}
			else
			{
				// no information
				return;
			}

			bool doLoop = true;		
			bool skip = false;

			while (doLoop)
			{
				if (!skip)
				{
					doLoop = reader.Read();
				}
				else
				{
					skip = false;
				}
			
				if(doLoop)
				{
					switch (reader.Name)
					{
						case "Identity" :  
                            // stop after the identity.
                            if(reader.NodeType == XmlNodeType.EndElement)
                                doLoop = false;
							break;

						case "Address" :  
							page.Address = reader.ReadString();
							break;

						case "PenId" :
							page.PenId = reader.ReadString();
							break;
		
						case "CopyNb" :
                            // An empty CopyNb gives 0; otherwise the text is parsed as an integer
                            // with the fr-CH culture.
                            page.CopyNumber = reader.IsEmptyElement ? 0 : Convert.ToInt32(reader.ReadString(), new CultureInfo("fr-CH", false));
							break;

						case "IoLocalGuid" :  
							page.IoLocalGuid = reader.ReadString();
							break;					
										
						case "Paper" :  
							// skip Paper.
							break;
						default:
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                reader.Skip();
                                skip = true;
                            }
							break;
					}
				}
			} //while
		}

		/// <summary>
		/// Collects the activity, subject, recipient, keywords, last download time and page count,
		/// stopping at the first Pages node. It then adds pageCount empty ShortInfoOnly pages and
		/// copies the collected values into the document's properties and history. Values not
		/// present in the file keep their defaults: empty strings, DateTime.MinValue and one page.
		/// </summary>
		protected void LoadShortInfoOnly(IDocument doc)
		{
            int pageCount = 1;
			string activity = string.Empty;
            string subject = string.Empty;
			string to = string.Empty;
			DateTime lastDownloaded = DateTime.MinValue;
			StringSet keywords = new StringSet();

			((Document)doc).Clear();
            ((Document)doc).Model = ModelType.ShortInfoOnly;
			
			XmlTextReader reader = new XmlTextReader(GetEscapedFileName(doc.FullName));
			reader.WhitespaceHandling = WhitespaceHandling.None;
			reader.XmlResolver = null;
			
			bool doLoop = true;
            while (doLoop)
			{
				// There is no skip flag here: every node is visited, including those inside
				// sections this loader does not use.
				doLoop = reader.Read();
			
				if(doLoop)
				{
					switch (reader.Name)
					{
						case  XmlTags.DocNode.Name :   
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.MoveToAttribute(XmlTags.DocNode.VersionAttribute.Name))
                                {
                                    FileVersion thisVersion = null;
                                    string versionString = reader.Value;

                                    try
                                    {
                                        thisVersion = new FileVersion(versionString);
                                    }
                                    catch (FormatException e)
                                    {
                                        throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                    }                     

                                    if (VersionManager.SupportVersion(thisVersion))
                                    {
                                        ((Document)doc).Version = thisVersion;
                                    }
                                    else
                                    {
                                        // version format not supported
                                        throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                    }
                                }
                                else
                                {
                                    // version attribute not found
                                    throw new InvalidVersionPenFileLoadException(doc.FullName, string.Empty);
                                }
                            }
							break; 
						case "Activity" :  
							activity = reader.ReadString();
							break;
						case "Subject" :  
							subject = reader.ReadString();
							break;
						case "To" :  
							to = reader.ReadString();
							break;
						// A Keyword without a value attribute adds an empty string to the set.
						case "Keyword" :  
							string keyword = string.Empty;
							if(reader.MoveToAttribute("value"))
								keyword = reader.Value;
							keywords.Add(keyword);
							break;
						case "LastDownloaded" :  
							// In 1.0 files, continue moves to the next node, so LastDownloaded is
							// ignored there.
							if(doc.Version == VersionManager.FileVersion_1_0)
								continue;
							// The invariant "G" pattern is month/day/year followed by
							// hours:minutes:seconds. An empty element gives DateTime.MinValue.
							lastDownloaded = reader.IsEmptyElement ? DateTime.MinValue : DateTime.ParseExact(reader.ReadString() ,"G", CultureInfo.InvariantCulture);
							break;
						case "LastSync" :  
							// Uses the fr-CH general date pattern. If both LastSync and
							// LastDownloaded are present, whichever comes later in the file wins.
							lastDownloaded = reader.IsEmptyElement ? DateTime.MinValue : DateTime.ParseExact(reader.ReadString(), "G", new CultureInfo("fr-CH", false));
							break;
						case "Pages" :  
                            // NodeType is not checked, so the first node named Pages ends the
                            // parse; data after it is never read.
                            if (reader.MoveToAttribute("count"))
                                pageCount = Convert.ToInt32(reader.Value);
							reader.Close();
							doLoop = false;
							break;
                        case "EditEmbedTags":
                            // In 1.0, reaching the closing EditEmbedTags tag ends the parse, since
                            // no further short info follows it.
                            if (doc.Version == VersionManager.FileVersion_1_0)
                            {
                                // when the version is 1.00 
                                // and a document contains a empty EditEmbedTags, 
                                // there's no info available and we should 
                                // stop parsing the doc.
                                if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    reader.Close();
                                    doLoop = false;
                                }
                            }
                            break;
					}
				}
			} //while

			// create dummy pages
            for (int i = 0; i < pageCount; i++)
			{
				// These pages carry no data; they only give doc.Pages the count read from the
				// file.
				Page page = new Page();
                page.Model = ModelType.ShortInfoOnly;
				doc.Pages.Add(page);
			}

			// properties
			IProperties editable = doc.Properties;

            // For 1.0 the activity is stored as a number, cast to ActivityType_1_0 and converted.
            // From 2.0 on it is an ActivityType name parsed with Enum.Parse. An empty string gives
            // None, and any parsing failure also falls back to None through the catch.
            try
            {
                if (doc.Version == VersionManager.FileVersion_1_0)
                {
                    XmlEditableDocInfoSerializer_1_0.ActivityType_1_0 ea = (XmlEditableDocInfoSerializer_1_0.ActivityType_1_0)(uint)(activity == string.Empty ? 0 : Convert.ToInt32(activity));
                    editable.Activity = XmlEditableDocInfoSerializer_1_0.ConvertFrom_1_0(ea);
                }
                if (doc.Version >= VersionManager.FileVersion_2_0)
                {
                    editable.Activity = (activity == string.Empty ? ActivityType.None : (ActivityType)Enum.Parse(typeof(ActivityType), activity));
                }
            }
            catch
            {
                editable.Activity = ActivityType.None;
            }
			editable.Lss.To = to;
			editable.Lss.Subject = subject;
			editable.Keywords.Set(keywords);

			// history 
			doc.History.LastDownloaded = lastDownloaded;
		}

		
		/// <summary>
		/// Builds one PrivateDataOnly page and reads document-level data, then the first page's
		/// data. doLoop marks which side of the Pages start tag the reader is on: EditEmbedTags,
		/// History and PrivateDataSet go to the document before it and to the page after it.
		/// Parsing ends once the page's PrivateDataSet has been read, so later pages are not read.
		/// </summary>
		protected void LoadPrivateDataOnly(IDocument doc)
		{
			((Document)doc).Clear();
            ((Document)doc).Model = ModelType.PrivateDataOnly;
			IPage page = new Page();
            ((Page)page).Model = ModelType.PrivateDataOnly;
			doc.Pages.Add(page);

			XmlTextReader reader = new XmlTextReader(GetEscapedFileName(doc.FullName));
			reader.WhitespaceHandling = WhitespaceHandling.None;
			reader.XmlResolver = null;

			/// doLoop is true while reading document level data, false once the page is reached
			bool doLoop = true;
			// moveToNextTag is what controls this loop; doLoop only marks whether the reader is
			// still at document level.
			bool moveToNextTag = true;
			bool skip = false;
			
			while(moveToNextTag)
			{
				if (!skip)
				{
					moveToNextTag = reader.Read();
				}
				else
				{
					skip = false;
				}

				// The end of the stream ends the loop before the switch runs.
				if(!moveToNextTag)
					break;

				switch (reader.Name)
				{
					case  XmlTags.DocNode.Name :  
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.MoveToAttribute(XmlTags.DocNode.VersionAttribute.Name))
                            {
                                FileVersion thisVersion = null;
                                string versionString = reader.Value;

                                try
                                {
                                    thisVersion = new FileVersion(versionString);
                                }
                                catch (FormatException e)
                                {
                                    throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                }                     

                                if (VersionManager.SupportVersion(thisVersion))
                                {
                                    ((Document)doc).Version = thisVersion;
                                }
                                else
                                {
                                    // version format not supported
                                    throw new InvalidVersionPenFileLoadException(doc.FullName, versionString);
                                }
                            }
                            else
                            {
                                // version attribute not found
                                throw new InvalidVersionPenFileLoadException(doc.FullName, string.Empty);
                            }
                        }
						break; 

					case "EditEmbedTags" :  
                        {
                            XmlEditableDocInfoSerializer infoSerializer = CreateEditableDocInfoReader(reader);
                            if (doLoop)
                                infoSerializer.Read(doc.Properties);
                            else
                                infoSerializer.Read(page.Properties);
                        }
						break; 

					case "History" :  
						// History is not read for 1.0 files; continue goes straight to the next
						// node.
						if(doc.Version == VersionManager.FileVersion_1_0)
							continue;
						XmlHistorySerializer historySerializer = CreateHistoryReader(reader);
						if(doLoop)
							historySerializer.Read(doc.History);
						else
							historySerializer.Read(page.History);
						break;

					case "LastSync" :  
						// Parsed with the fr-CH general date pattern; an empty element gives
						// DateTime.MinValue.
						page.History.LastDownloaded = reader.IsEmptyElement ? DateTime.MinValue : DateTime.ParseExact(reader.ReadString(), "G", new CultureInfo("fr-CH", false));
						break;

					case "Address" :  
						page.Address = reader.ReadString();
						break;

					case "PenId" :
						page.PenId = reader.ReadString();
						break;
		
					case "CopyNb" :
                        page.CopyNumber = reader.IsEmptyElement ? 0 : Convert.ToInt32(reader.ReadString(), CultureInfo.InvariantCulture);
						break;

					case "IoLocalGuid" :  
						page.IoLocalGuid = reader.ReadString();
						break;

					// Skip() leaves the reader on the next sibling, so skip stops the next
					// iteration from calling Read().
					case "AreasInfo" :  
						// skip picture tag.
						reader.Skip();
						skip = true;
						break;

                    case "CustAttribs" :
                        // Custom attributes are stored on the page, wherever the element appears.
                        XmlCustAttribSerializer custAttrReader = CreateCustAttribsReader(reader);
                        custAttrReader.Read(page.CustomAttributes);
                        break;

					case "RecoSegmentations" :  
						// skip recognition segmentations.
						reader.Skip();
						skip = true;
						break;
									
					// From the Pages start tag on, later EditEmbedTags, History and PrivateDataSet
					// elements belong to the page.
					case "Pages" :  
						// from here on, data belongs to the page.
                        if(reader.NodeType == XmlNodeType.Element)
                            doLoop = false;
						break;

					case "PrivateDataSet":
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            XmlPrivateDataSetSerializer serializer = CreatePrivateDataSetReader(reader);
                            if (doLoop)
                            {
                                serializer.Read(doc.PrivateDataSet);
                            }
                            else
                            {
                                serializer.Read(page.PrivateDataSet);
                                // Reading the page's PrivateDataSet is the stop condition for the
                                // whole load.
                                reader.Close();
                                moveToNextTag = false;
                            }
                        }
						break;
				}				
			} //while
		}

		/// <summary>
		/// Reader-side factories return fixed serializer versions whatever the file version is. A
		/// subclass can override them.
		/// </summary>
		internal virtual XmlPrivateDataSetSerializer CreatePrivateDataSetReader(XmlTextReader reader)
		{
			return new XmlPrivateDataSetSerializer_3_0(reader);
		}

		internal virtual XmlEditableDocInfoSerializer CreateEditableDocInfoReader(XmlTextReader reader)
		{
			return new XmlEditableDocInfoSerializer_2_0(reader);
		}

		internal virtual XmlHistorySerializer CreateHistoryReader(XmlTextReader reader)
		{
			return new XmlHistorySerializer_2_0(reader);
		}

		/// <summary>
		/// Exactly 2.0 gets the 2.0 pages reader; every other version gets 3.0. This method is not
		/// virtual.
		/// </summary>
		internal XmlPagesSerializer CreatePagesReader(XmlTextReader reader, FileVersion version)
		{
			if(version == VersionManager.FileVersion_2_0)
				return new XmlPagesSerializer_2_0(reader);
			else
				return new XmlPagesSerializer_3_0(reader);
		}

        /// <summary>
        /// Not virtual, unlike the other section factories.
        /// </summary>
        internal XmlCustAttribSerializer CreateCustAttribsReader(XmlTextReader reader)
        {
            return new XmlCustAttribSerializer_1_0(reader);   
        }
		#endregion 

		#region Save
		#region XmlPageSerializer
		/// <summary>
		/// Writes the most recent file version, and the overload below decides compression from it.
		/// </summary>
		public void Save(string path, IDocument doc)
		{
			Save(path, doc, VersionManager.MostRecentFileVersion);
		}

		/// <summary>
		/// Uses the most recent version with the compression flag given by the caller.
		/// </summary>
		public void Save(string path, IDocument doc, bool compressed)
		{
			Save(path, doc, VersionManager.MostRecentFileVersion, compressed);
		}

		public void Save(string path, IDocument doc, FileVersion version)
		{
			// Compression is on for every version except 1.0. For example, saving as 1.0 passes
			// false, which the 1.0 check in the full overload requires.
			Save(path, doc, version, version != VersionManager.FileVersion_1_0);
		}

		/// <summary>
		/// Requires a fully loaded (ModelType.All) document and a supported version. It writes the
		/// Doc element with its version attribute and then the sections for that version into
		/// memory. It checks that the disk has room for the growth over any existing file, and only
		/// then writes the text to path. Failures are rethrown as PenFileSaveException.
		/// </summary>
		public void Save(string path, IDocument doc, FileVersion version, bool compressed)
		{
			XmlTextWriter writer = null;
			try
			{
				// Lightweight models hold only part of the file's data, so saving one would lose
				// content.
				Require.AreEqual(ModelType.All, doc.Model, "A lightweight model can not be persisted.");
				Require.IsTrue(VersionManager.SupportVersion(version));

				// dump info in memory
				MemoryStream stream = new MemoryStream();
				writer = new XmlTextWriter(stream, Encoding.UTF8);
				// Passing true writes standalone="yes" in the XML declaration.
				writer.WriteStartDocument(true);
				writer.WriteComment("Calbelia io Software");
				writer.WriteStartElement(XmlTags.DocNode.Name);
				writer.WriteAttributeString(XmlTags.DocNode.VersionAttribute.Name, version.ToString());

				if(version == VersionManager.FileVersion_1_0)
				{
					// A 1.0 file can hold exactly one uncompressed page, written directly under
					// Doc.
					Require.AreEqual(1, doc.Pages.Count, "Version " + VersionManager.FileVersion_1_0 + " does not support multiple page documents.");
					Require.IsTrue(!compressed, VersionManager.FileVersion_1_0 + "does not support compression feature.");
					XmlPageSerializer pageWriter = new XmlPageSerializer_1_0(writer);
					// After the write, the document's Version is set to the version just written.
					pageWriter.Write(doc.Pages[0]);
                    ((Document)doc).Version = version;
				}
				else if(version == VersionManager.FileVersion_2_0 || version == VersionManager.FileVersion_3_0)
				{
					// EditEmbedTags
					CreateEditableDocInfoWriter(writer).Write(doc.Properties);;
				
					// History
					CreateHistoryWriter(writer).Write(doc.History);

                    // PrivateDataSet
                    if (version == VersionManager.FileVersion_3_0)
                    {
			            // Only 3.0 writes the PrivateDataSet. Sections are written before Pages,
			            // which LoadPrivateDataOnly depends on to tell document-level data from
			            // page data.
			            CreatePrivateDataSetWriter(writer).Write(doc.PrivateDataSet);
                    }
				
					// Page
					CreatePagesWriter(writer, version).Write(doc.Pages, compressed);

                    ((Document)doc).Version = version;
				}
				else
				{
					// Reached only by a version VersionManager accepts that is none of 1.0, 2.0 or
					// 3.0.
					throw new InvalidVersionPenFileSaveException(path, version.ToString());
				}

				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Flush();
				// The stream is rewound so the buffered XML can be read back as a string.
				stream.Position = 0;
				StreamReader sr = new StreamReader(stream, Encoding.UTF8);
				string xml = sr.ReadToEnd();
				// fileLength is the byte size of the buffered XML, and it is used for the
				// disk-space check.
				long fileLength = stream.Length;
				sr.Close();
				// writer is set to null so the finally block does not close it a second time.
				writer.Close();
				writer = null;

				//check free space
				long freespaceAvailableForCaller = 0;
				long totaldiscspaceAvailableForCaller = 0;
				long freespaceavailableOnDisk = 0;
				// Queries free space on the directory that PathServices.ForceDirectory returns for
				// the target path.
				Calbelia.IO.DriveInfo.GetDiskFreeSpaceEx(Calbelia.IO.PathServices.ForceDirectory(Path.GetDirectoryName(path)), ref freespaceAvailableForCaller, ref totaldiscspaceAvailableForCaller, ref freespaceavailableOnDisk);
			
				long fileSize = 0;
				if(File.Exists(path))
				{
					FileInfo f = new FileInfo(path);
					fileSize = f.Length;
				}
			
				// Only growth counts. For example, a new 5,000-byte file replacing a 3,000-byte
				// file needs 2,000 bytes free for the caller, and a file that shrinks never fails
				// this check.
				if(fileLength-fileSize > freespaceAvailableForCaller)
				{
					throw new PenFileSaveException("Save aborted : there is not enough space on the disk", path);
				}

				// write document on disk
				TextWriter write = File.CreateText(path);
				write.Write(xml);
				write.Close();
			}
			catch(Exception exception)
			{
				// Precondition failures, version errors and I/O errors all reach the caller as
				// PenFileSaveException with the target path.
				throw new PenFileSaveException(exception.Message, path, exception);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Writer-side factories mirror the reader ones, so a subclass can write other section
		/// formats.
		/// </summary>
		internal virtual XmlEditableDocInfoSerializer CreateEditableDocInfoWriter(XmlTextWriter writer)
		{
			return new XmlEditableDocInfoSerializer_2_0(writer);
		}

		internal virtual XmlHistorySerializer CreateHistoryWriter(XmlTextWriter writer)
		{
			return new XmlHistorySerializer_2_0(writer);
		}

		protected virtual XmlPrivateDataSetSerializer CreatePrivateDataSetWriter(XmlTextWriter writer)
		{
			return new XmlPrivateDataSetSerializer_3_0(writer);
		}

		/// <summary>
		/// Versions other than 2.0 and 3.0 fall back to the 3.0 pages writer.
		/// </summary>
		internal virtual XmlPagesSerializer CreatePagesWriter(XmlTextWriter writer, FileVersion fileVersion)
		{
			if(fileVersion == VersionManager.FileVersion_2_0)
				return new XmlPagesSerializer_2_0(writer);
			else if(fileVersion == VersionManager.FileVersion_3_0)
				return new XmlPagesSerializer_3_0(writer);
			else 
				return new XmlPagesSerializer_3_0(writer);
		}

        /// <summary>
        /// Returns the 1.0 custom attribute serializer over the given writer.
        /// </summary>
        internal virtual XmlCustAttribSerializer XmlCustAttribsWriter(XmlTextWriter writer)
        {
            return new XmlCustAttribSerializer_1_0(writer);
        }
#endregion	
		#endregion 
	}
}
