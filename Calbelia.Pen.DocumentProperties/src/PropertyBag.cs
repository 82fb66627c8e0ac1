using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// This base class holds most of the properties and all of its implementation.
	/// 
	/// Don't inherit from it directly. Look at the different derivatives. Only the factory
	/// should be instancing these objects.
	/// </summary>
	public class PropertyBag : LocalizedObject, ICloneable, IPropertyBag
	{
		static Size	m_gridSize = new Size(376,392); // in pixels, the designed size of the page's grid
		static Size m_pageSize = new Size(400,480); // in pixels, the designed size of the page

		/// <summary>
		/// The live document; edits only reach it through UpdateDocument.
		/// </summary>
		protected Calbelia.Pen.Ink.HandwrittenData.IDocument	m_doc;
		/// <summary>
		/// A cloned copy of the document properties, so grid edits stay apart from the document
		/// until UpdateDocument hands them to Edit.
		/// </summary>
		protected Calbelia.Pen.Ink.HandwrittenData.IProperties	m_docInfo;
		protected readonly string					m_fileName;
		protected DateTime							m_lastDownloaded;
		protected DateTime							m_created;
		protected DateTime							m_lastModified;
		protected readonly string					m_version;
		protected readonly int						m_numberOfPages;
		protected LockedStateType					m_locked;

		/// <summary>
		/// Never assigned here, so SupportedLanguages stays null unless something else sets it.
		/// </summary>
		static LanguageType[] m_languageTypes;

		/// <summary>
		/// Create Notebook and DocumentInformation from a file.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="locked"></param>
		public PropertyBag( IDocument doc, LockedStateType locked )
		{
			m_doc = doc;
			// Cloned so that comparing it with m_doc.Properties in UpdateDocument shows whether
			// the language was changed.
			m_docInfo = (IProperties)m_doc.Properties.Clone();
			m_fileName = doc.FullName;
			m_lastDownloaded = doc.History.LastDownloaded;

			// Creation and change dates come from the file system, not from the document history,
			// and are read only once, at construction.
			FileInfo fileInfo = new FileInfo(doc.FullName);

			m_created = fileInfo.CreationTime;
			m_lastModified = fileInfo.LastWriteTime;
			m_version = doc.Version.ToString();
			// Pages and Properties are read here without null checks, so a document lacking them
			// throws at construction.
			m_numberOfPages = doc.Pages.Count;
			m_locked = locked;
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// Builds a new bag from the live document, so edits still pending in m_docInfo are not
			// carried into the clone.
			return new PropertyBag(m_doc, m_locked);
		}

		public PropertyBag Clone()
		{
			return (PropertyBag)((ICloneable)this).Clone();
		}

		#endregion

		[Browsable(false)]
		public DateTime LastDownloadedTime
		{
			get
			{
				return m_lastDownloaded;
			}
		}

		[Browsable(false)]
		public DateTime CreatedTime
		{
			get
			{
				return m_created;
			}
		}

		[Browsable(false)]
		public DateTime LastModifiedTime
		{
			get
			{
				return m_lastModified;
			}
		}

		[Browsable(false)]
		public IProperties Info
		{
			get
			{
				return m_docInfo;
			}
		}

		[Browsable(false)]
		public string FileName
		{
			get
			{	// Because the Dump command moves the file that was used to instanciate this PropertyBag
				// we need to check if the file still exists or return String.Empty
				string fileName = String.Empty;
				// File.Exists is checked on every read, so the name turns empty as soon as the
				// file is gone.
				if (File.Exists(m_fileName))
					fileName = Path.GetFileName(m_fileName);
				return fileName;
			}
		}
		
		[LocalizedPropertyAttribute("LastDownloaded")]
		[Localizable(true)]
		[ReadOnly(true)]
		[LocalizedDescriptionAttribute("LastDownloadedDescription")]
		[LocalizedCategoryAttribute("HistoryCategory")]
		[TypeConverter(typeof(DateTimeTypeConverter)) ]
		public string LastDownloaded
		{
			get
			{
				// "G" uses the current culture's short date plus long time, e.g. 3/4/2024 1:05:09
				// PM under en-US.
				return m_lastDownloaded.ToString("G");
			}
		}


		[Localizable(true)]
		[LocalizedCategoryAttribute("HistoryCategory")]
		[LocalizedDescriptionAttribute("CreatedDescription")]
		[LocalizedPropertyAttribute("Created")]
		[ReadOnly(true)]
		public string Created
		{
			get
			{
				return m_created.ToString("G");
			}
		}

		[Localizable(true)]
		[LocalizedDescriptionAttribute("LastModifiedDescription")]
		[LocalizedCategoryAttribute("HistoryCategory")]
		[LocalizedPropertyAttribute("LastModified")]
		[ReadOnly(true)]
		public string LastModified
		{
			get
			{
				return m_lastModified.ToString("G");
			}
		}

		/// <summary>
		/// Steps run in order and Edit comes last: pages are changed first, so if Edit throws, the
		/// page language and sync flags stay changed.
		/// </summary>
		public virtual void UpdateDocument()
		{
			// First, update the language of all existing recognized area.

			if (m_doc.Properties.IsoLanguage != m_docInfo.IsoLanguage)
			{
				foreach (IPage page in m_doc.Pages)
				{
					// A language change moves every page to the new language, even pages without a
					// text area.
					page.Properties.IsoLanguage = m_docInfo.IsoLanguage;

					// Update the recognition state of TextAreas to have them recognzied with the new language.
					foreach (IArea area in page.Areas)
					{
						if (area.EnumType == AreaType.Text)
						{
							area.RecognitionDirty = true;
							// Marking one text area per page is enough to queue that page for
							// recognition again.
							break; // No need to loop over the other TextAreas for this page
						}
					}
				}
			}

			// Second, set synchronizable on all pages according to the locked state
			switch (((IPropertyBag)this).LockedState)
			{
				case LockedStateType.False:
					foreach (IPage page in m_doc.Pages)
					{
						page.Synchronizable = true;
					}
					break;
				case LockedStateType.True:
					foreach (IPage page in m_doc.Pages)
					{
						page.Synchronizable = false;
					}
					break;
				// A partial lock leaves each page's own Synchronizable flag as it is.
				case LockedStateType.Partially:
				default:
					// Leave it to the user to decide
					break;
			}
			// Third, perform the Edit on this document synchronously
			// It will save the document once the document will be closed or software
			// ends.
			// Edit will throw and exception if there is any change that is not
			// authorized.  The caller should be the one catching this exception.
			m_doc.Properties.Edit( m_docInfo );
		}

		/// <summary>
		/// Called in order to let the client application save the current Document informations.
		/// </summary>
		public virtual void Save()
		{
			// Do nothing, because IDocument's database is the source of change when we close the window
		}

		// called when the validate button is pressed, this allows the DocInfo dialog to close
		public virtual bool ValidateOnSave()
		{
			return true;
		}

		// called when the validate button is pressed, this allows the DocInfo dialog to close
		public virtual bool Validate(System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			return true;
		}

		/// <summary>
		/// Turns a DocumentPropertyBag into a LockedDocumentPropertyBag
		/// </summary>
		[ObsoleteAttribute("This shouldn't be used : we shouldn't prevent the user from unlocking documents")]
		public virtual IPropertyBag Lock()
		{
			return PropertyBagFactory.CreateLocked(m_doc);
		}

		/// <summary>
		/// Fixed at construction; it always matches the lock state that UpdateDocument applies.
		/// </summary>
		LockedStateType IPropertyBag.LockedState
		{
			get
			{
				return m_locked;
			}
		}

		System.DateTime IPropertyBag.LastDownloadedTime
		{
			get
			{
				return m_lastDownloaded;
			}
		}

		[Browsable(false)]
		public virtual System.Drawing.Size GridSize
		{
			get
			{
				return m_gridSize;
			}
		}

		[Browsable(false)]
		public virtual System.Drawing.Size PageSize
		{
			get
			{
				return m_pageSize;
			}
		}

		[Browsable(false)]
		public virtual Calbelia.Pen.Ink.HandwrittenData.LanguageType[] SupportedLanguages
		{
			get
			{
				return m_languageTypes;
			}
		}
	}
}
