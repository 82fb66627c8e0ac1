using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Calbelia.Pen.Ink.HandwrittenData ;
using Calbelia.Diagnostics.DesignByContract;
namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Common behavior for any item displayed in the Pen Organizer navigation pane.
	/// </summary>
	public abstract class AbstractNavigationPaneDisplayer
	{
        public abstract string Title { get; }
        public abstract Icon Icon { get; }

        // Icon index used to decorate PEN file document items in the Navigation Pane
		protected const int PEN_FILE_IMAGE_INDEX = 0;

        // Icon index used to decorate PEN file document items under construction in the Navigation Pane
        protected const int PEN_FILE_UNDER_CONSTRUCTION_IMAGE_INDEX = 1;

        // Icon index used to decorate FORM file document items in the Navigation Pane
		protected const int FORM_FILE_IMAGE_INDEX = 2;

        // Icon index used to decorate FAILED PEN file document items in the Navigation Pane
        protected const int FAILED_PEN_FILE_IMAGE_INDEX = 3;

		// Navigation Pane instance
		protected ListView m_navigationPane = null;

		// The document container
		protected IDocumentContainer m_documentContainer = null;


		/// <summary>
		/// Standard constructor.
		/// </summary>
		/// <param name="navigationPane">The navigation pane instance to share.</param>
		public AbstractNavigationPaneDisplayer(ListView navigationPane)
		{
			// This pane is shared with the other displayers, so this class does not own it.
			m_navigationPane = navigationPane;
		}

		/// <summary>
		/// Add a document container instance in the Navigation Pane.
		/// </summary>
		/// <param name="documentContainer">The document container</param>
		public virtual void AddDocuments(IDocumentContainer documentContainer)
		{
			// Check the input parameters
			Require.IsTrue(documentContainer != null, "documentContainer", typeof(ArgumentNullException));

			// Clear uses this container, so AddDocuments must run before Clear.
			m_documentContainer = documentContainer;

			// Add each document of the container
			foreach(IDocument document in documentContainer.Documents)
			{
				// The base AddDocument does nothing, so subclasses must override it to create the
				// pane items.
				AddDocument(document);
			}
		}

		/// <summary>
		/// Add a document instance in the Navigation Pane.
		/// </summary>
		/// <param name="document">The document</param>
		public virtual void AddDocument(IDocument document)
		{
		}

		/// <summary>
		/// Remove a document instance from the Navigation Pane.
		/// </summary>
		/// <param name="document">The document</param>
		public virtual void RemoveDocument(IDocument document)
		{
			foreach(ListViewItem item in m_navigationPane.Items)
			{
                // Items are matched only by file name, so every item whose text equals that name
                // is removed, even one from another folder.
                if (item.Text == Path.GetFileName(document.Name))
				{
                    m_navigationPane.Items.Remove(item);
				}
			}

			// Refresh repaints the pane after the removals.
			m_navigationPane.Refresh();
		}

		/// <summary>
		/// Clear the Navigation Pane.
		/// </summary>
		public virtual void Clear()
		{
			m_navigationPane.Items.Clear();
            // This also empties the container itself, not just the pane.
            m_documentContainer.Clear();
		}

		public virtual int GetImageIndex(IDocument document)
		{
			// Download state is checked before IsForm, so a form that is queued, under
			// construction, failed or suspended shows the state icon and not the form icon.
			if( (document.DownloadStatus == DownloadStatusType.underConstruction) ||
				(document.DownloadStatus == DownloadStatusType.downloadQueued) )
				return PEN_FILE_UNDER_CONSTRUCTION_IMAGE_INDEX;
			else if( (document.DownloadStatus == DownloadStatusType.downloadFailed) ||
				(document.DownloadStatus == DownloadStatusType.downloadSuspended) )
				return FAILED_PEN_FILE_IMAGE_INDEX;
			else if (document.Properties.IsForm)
				return FORM_FILE_IMAGE_INDEX;
			else
				return PEN_FILE_IMAGE_INDEX;
		}		
	}
}
