/*
 * Wraps a document's properties in a bag whose locked state is passed to the DocumentPropertyBag
 * base as LockedStateType.True, and re-declares LockedState read-only so a property grid shows it
 * but cannot edit it.
 */
using System;
using System.ComponentModel;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	public class LockedDocumentPropertyBag : DocumentPropertyBag, ICloneable
	{
		public LockedDocumentPropertyBag(IDocument doc) : base(doc, LockedStateType.True)
		{
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// Builds a new bag from the same document rather than copying this bag's fields.
			return new LockedDocumentPropertyBag(m_doc);
		}

		public new LockedDocumentPropertyBag Clone()
		{
			return (LockedDocumentPropertyBag)((ICloneable)this).Clone();
		}

		#endregion

		#region Editable Properties

		[Localizable(true)]
		[LocalizedPropertyAttribute("LockedState")]
		[ReadOnly(true)]
		[LocalizedDescriptionAttribute("LockedStateDescription")]
		[LocalizedCategoryAttribute("MiscCategory")]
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
