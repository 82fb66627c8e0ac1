/*
 * Exposes a smaller set of document properties for form documents, grouped with
 * LocalizedFormCategory. Only author, company and lock state can be edited; activity, version,
 * page count and language are shown read-only. Save turns the lock state into each page's
 * Synchronizable flag, so a locked form's pages stop being synchronizable and an unlocked form's
 * pages become synchronizable again. The grid and page sizes are fixed static values, hidden from
 * the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.ComponentModel;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	public class FormInfoDocumentPropertyBag : PropertyBag, ICloneable
	{
        /// <summary>
        /// Static, so every form bag reports the same grid and page size no matter which document
        /// it wraps.
        /// </summary>
        private static Size m_gridSize = new Size(376,392);
        private static Size m_pageSize = new Size(400,480);

		public FormInfoDocumentPropertyBag(IDocument doc, LockedStateType locked)
			: base(doc, locked)
		{
		}

        #region ICloneable Members

        /// <summary>
        /// Builds a new bag over the same document and current lock state instead of copying
        /// fields, like the general document bag.
        /// </summary>
        object ICloneable.Clone()
        {
            return new FormInfoDocumentPropertyBag(m_doc, m_locked);
        }

        public new FormInfoDocumentPropertyBag Clone()
        {
            return (FormInfoDocumentPropertyBag)((ICloneable)this).Clone();
        }

        #endregion

		#region Property Accessors

		[LocalizedDescriptionAttribute("AuthorDescription")]
		[LocalizedFormCategory("IdentificationCategory")]
		[LocalizedProperty("Author")]
        [Localizable(true)]
        public string Author
		{
			get { return m_docInfo.Author; }
            set { m_docInfo.Author = value; }
		}

		[LocalizedDescriptionAttribute("CompanyDescription")]
		[LocalizedFormCategory("IdentificationCategory")]
		[LocalizedProperty("Company")]
        [Localizable(true)]
        public string Company
		{
			get { return m_docInfo.Company; }
			set { m_docInfo.Company = value; }
		}

        [LocalizedDescriptionAttribute("ActivityDescription")]
        [LocalizedFormCategory("MiscCategory")]
        [LocalizedProperty("Activity")]
        [Localizable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(ActivityTypeConverter))]
        public ActivityType Activity
        {
            get { return m_docInfo.Activity; }
        }

        [LocalizedDescriptionAttribute("VersionDescription")]
		[LocalizedFormCategory("MiscCategory")]
		[LocalizedProperty("Version")]
		[ReadOnly(true)]
        [Localizable(true)]
        public string Version
		{
			get { return m_version; }
		}

		[LocalizedDescriptionAttribute("NumberOfPagesDescription")]
		[LocalizedFormCategory("MiscCategory")]
		[LocalizedProperty("NumberOfPages")]
		[ReadOnly(true)]
        [Localizable(true)]
        public int NumberOfPages
		{
			get { return m_numberOfPages; }
		}

        [LocalizedDescriptionAttribute("LockedStateDescription")]
		[LocalizedFormCategory("MiscCategory")]
		[LocalizedProperty("LockedState")]
		[TypeConverter(typeof(LockedStateTypeConverter))]
		[Localizable(true)]
        public LockedStateType LockedState
		{
            get { return m_locked; }
            set { m_locked = value; } 
		}

        [LocalizedDescriptionAttribute("LanguageDescription")]
        [LocalizedFormCategory("MiscCategory")]
        [LocalizedProperty("Language")]
        [Localizable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(LanguageTypeConverter))]
        public virtual LanguageType Language
        {
            get
            {
                return LanguageConvert.FromIsoToLanguageType(m_docInfo.IsoLanguage);
            }
        }

        public override void Save()
        {
            // Only the two explicit lock values change the pages; any other LockedStateType value
            // leaves each page's flag as it was.
            switch (LockedState)
            { 
                case LockedStateType.True:
                    foreach (IPage page in m_doc.Pages)
                    {
                        page.Synchronizable = false;
                    }
                    break;
                case LockedStateType.False:
                    foreach (IPage page in m_doc.Pages)
                    {
                        page.Synchronizable = true;
                    }
                    break;
                default:
                    break;
            }
        }
		#endregion

        #region PropertyBag Overrides

        [Obsolete("This shouldn't be used : we shouldn't prevent the user from unlocking documents")]
        public override IPropertyBag Lock()
        {
            // Returns a separate bag from the factory for the same document and leaves this bag's
            // m_locked unchanged.
            return PropertyBagFactory.CreateLocked(m_doc);
        }
        #endregion

        #region Hidden form info properties

        /// <summary>
        /// Kept out of the grid with Browsable(false) but still readable through the PropertyBag
        /// overrides.
        /// </summary>
        [Browsable(false)]
        public override Size GridSize
        {
            get { return m_gridSize; }
        }

        [Browsable(false)]
        public override Size PageSize
        {
            get { return m_pageSize; }
        }

        #endregion
    }
}
