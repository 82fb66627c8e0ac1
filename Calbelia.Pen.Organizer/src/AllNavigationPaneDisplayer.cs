using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;

namespace Calbelia.Pen.Organizer{ 
	/// <summary>
	/// Implements a CDocumentDisplayer that is intended to display the contents of 
	/// a folder in an EditOnLss application.
	/// </summary>
	public class AllNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{					
		/// <summary>
		/// Standard AllNavigationPaneDisplayer object constructor
		/// </summary>
		/// <param name="navigationPane">The ListView control that is used to 
		/// display document lists</param>
		public AllNavigationPaneDisplayer(ListView navigationPane) 
			: base(navigationPane)
		{		    
		}

        /// <summary>
        /// Adds one row for the document with columns in this order: name, activity, page count,
        /// last write time, subject and recipient. The column headers must follow the same order.
        /// </summary>
        public override void AddDocument(IDocument document)
        {
            ListViewItem lvItem = new ListViewItem(document.Name);
            
            FileInfo documentFI = new FileInfo(document.FullName);
            
            // The tag keeps the file's last write time as it was read here, so later code can
            // compare it with the file on disk.
            lvItem.Tag = new DocumentTag(document, documentFI.LastWriteTime);
            
            lvItem.ImageIndex = GetImageIndex(document);
            
            // Concatenating with "" turns a null result into an empty string, so a missing value
            // gives an empty cell rather than a null sub-item text.
            lvItem.SubItems.Add("" + Calbelia.Pen.Ink.HandwrittenData.Resources.GetString(document.Properties.Activity));

            lvItem.SubItems.Add("" + Convert.ToString(document.Pages.Count));

            lvItem.SubItems.Add("" + documentFI.LastWriteTime.ToString());

            lvItem.SubItems.Add("" + document.Properties.Lss.Subject);

            lvItem.SubItems.Add("" + document.Properties.Lss.To);

            m_navigationPane.Items.Add(lvItem);
        }
		
		/// <summary>
		/// Returns the Title of the Document Displayer (for example, 
		/// Recent Documents, My Documents, Forms, etc).
		/// </summary>
		public override string Title
		{
			get
			{
			    // With no container the title reads " (0)"; otherwise the folder's last path
			    // segment and its document count, e.g. "Notes (3)".
			    string folderName = m_documentContainer == null ? string.Empty : Path.GetFileName(m_documentContainer.Name);
				return folderName + string.Format(" ({0})", m_documentContainer == null ? 0 : m_documentContainer.Documents.Length);
			}
		}
			

		/// <summary>
		/// Returns the Icon.
		/// </summary>
		public override System.Drawing.Icon Icon
		{
			get
			{
                return Calbelia.Pen.Resources.AllDocumentsIcon; 			}
        }
    }
}
