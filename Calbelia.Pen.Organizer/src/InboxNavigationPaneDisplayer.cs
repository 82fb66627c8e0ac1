using System;
using System.Drawing;
using System.IO;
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
	public class InboxNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
	{			
		int m_newDocuments = 0;	
		int m_updatedDocuments = 0;
		/// <summary>
		/// Standard InboxNavigationPaneDisplayer object constructor
		/// </summary>
		/// <param name="navigationPane">The ListView control that is used to 
		/// display document lists</param>
		public InboxNavigationPaneDisplayer(ListView navigationPane) 
			: base(navigationPane)		    
		{
		}

		/// <summary>
		/// Adds a range of documents to the current view.
		/// </summary>
		/// <param name="documentContainer">Container of the documents to add</param>
		public override void AddDocuments(IDocumentContainer documentContainer)
		{
			// A null container is rejected before any counter or the stored container is touched.
			Require.IsTrue(documentContainer != null, "documentContainer", typeof(ArgumentNullException));
			// Counters restart on each call, so the title reflects only the latest container, not
			// a running total.
			m_newDocuments = 0;
			m_updatedDocuments = 0;
			m_documentContainer = documentContainer;
			// Rows are appended to the pane without clearing it first.
			foreach (IDocument document in documentContainer.Documents)
			{
				ListViewItem lvItem = new ListViewItem(Path.GetFileName(document.Name));
				lvItem.Tag = new DocumentTag(document);
				lvItem.ImageIndex = GetImageIndex(document);
				// "Unknown" stays only if Require.Fail returns instead of throwing.
				string status = "Unknown";
				// Creating, New and CreationFailed count as new downloads; Updating, Updated and
				// UpdateFailed count as updated ones. Every document therefore adds one to exactly
				// one counter, e.g. 2 new plus 1 updated from 3 documents.
				if (document.DownloadStatus == DownloadStatusType.Creating)
				{
					status = Resources.DownloadStatusCreating;
					m_newDocuments++;
				}
				else if(document.DownloadStatus == DownloadStatusType.New)
				{
					status = Resources.DownloadStatusNew;
					m_newDocuments++;
				}
				else if(document.DownloadStatus == DownloadStatusType.CreationFailed)
				{
					status = Resources.DownloadStatusCreationFailed;
					m_newDocuments++;
				}
				else if(document.DownloadStatus == DownloadStatusType.Updating)
				{
					status = Resources.DownloadStatusUpdating;
					m_updatedDocuments++;
				}
				else if(document.DownloadStatus == DownloadStatusType.Updated)
				{
					status = Resources.DownloadStatusUpdated;
					m_updatedDocuments++;
				}
				else if(document.DownloadStatus == DownloadStatusType.UpdateFailed)
				{
					status = Resources.DownloadStatusUpdateFailed;
					m_updatedDocuments++;
				}
				else
				{
					Require.Fail(string.Format("Invalid status {0} for document {1}", 
						document.DownloadStatus, document.FullName));
				}
				lvItem.SubItems.Add(status);

				lvItem.SubItems.Add(Calbelia.Pen.Ink.HandwrittenData.Resources.GetString(document.Properties.Activity));
				lvItem.SubItems.Add(Convert.ToString(document.Pages.Count));

				// The last column shows the parent folder's full path. This cast assumes each
				// document's parent is an IFolderItem and throws otherwise.
				lvItem.SubItems.Add(((IFolderItem)document.Parent).FullName);

				
				m_navigationPane.Items.Add(lvItem);
			}
		}

		/// <summary>
		/// Returns the Title of the Document Displayer (for example, "All", "Forms", etc).
		/// </summary>
		public override string Title
		{
			get
			{
				// The resource string must take {0} for new and {1} for updated counts. Both are
				// zero until AddDocuments has run.
				return FolderViews.InboxName+" "+string.Format(Resources.Manager.GetString("RecentDownloadFolderContent"),m_newDocuments,m_updatedDocuments);
			}
		}
		
		/// <summary>
		/// Returns the Icon.
		/// </summary>        
        public override System.Drawing.Icon Icon
		{
			get
			{
				return Calbelia.Pen.Resources.RecentDocumentsIcon; 			}
		}
	}
}
