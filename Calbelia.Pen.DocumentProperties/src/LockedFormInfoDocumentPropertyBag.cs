/*
 * Form-document counterpart of LockedDocumentPropertyBag: passes LockedStateType.True to the
 * FormInfoDocumentPropertyBag base and hides LockedState behind a read-only, localized property
 * that reads the base value.
 */
using System;

using System.ComponentModel;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	public class LockedFormInfoDocumentPropertyBag : FormInfoDocumentPropertyBag, ICloneable
	{
		public LockedFormInfoDocumentPropertyBag(IDocument doc) : base(doc, LockedStateType.True)
		{
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// Clones by building a fresh locked bag from the same document instead of copying this
			// instance's fields.
			return new LockedFormInfoDocumentPropertyBag(m_doc);
		}

		public new LockedFormInfoDocumentPropertyBag Clone()
		{
			return (LockedFormInfoDocumentPropertyBag)((ICloneable)this).Clone();
		}

		#endregion

		#region Editable Properties

		[Localizable(true)]
		[LocalizedPropertyAttribute("LockedState")]
		[ReadOnly(true)]
		[LocalizedDescriptionAttribute("LockedStateDescription")]
		[LocalizedFormCategoryAttribute("MiscCategory")]
		[TypeConverter(typeof(LockedStateTypeConverter)) ]
		public new LockedStateType LockedState
		{
			get
			{
				return base.LockedState;
			}
		}
		#endregion

	}
}
