/*
 * Picks the property bag class for a document: form documents get form info bags, others plain
 * document bags. Create derives the locked state from the pages through IsLocked, while
 * CreateLocked always returns a locked subclass.
 */
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	public class PropertyBagFactory
	{
		public static IPropertyBag Create(IDocument doc)
		{
			if (doc.Properties.IsForm)
			{
				if (IsLocked(doc))
				{
					return new FormInfoDocumentPropertyBag(doc, LockedStateType.True);
				}
				else
				{
					return new FormInfoDocumentPropertyBag(doc, LockedStateType.False);
				}
			}
			else
			{
				if (IsLocked(doc))
				{
					return new DocumentPropertyBag(doc, LockedStateType.True);
				}
				else
				{						
					return new DocumentPropertyBag(doc, LockedStateType.False);
				}
			}
		}

		public static IPropertyBag CreateLocked(IDocument doc)
		{
			if (doc.Properties.IsForm)
			{
				return new LockedFormInfoDocumentPropertyBag(doc);
			}
			else
			{
				return new LockedDocumentPropertyBag(doc);
			}
		}

		protected static bool IsLocked(IDocument doc)
		{
			LockedStateType locked;

			// Documents may have 1 or more pages.  Only the first page is queried:
			// if it is not synchronizable we call the document locked.

			locked = doc.Pages[ 0 ].Synchronizable ? LockedStateType.False : LockedStateType.True;

			// The ternary never yields Partially, so Create only ever passes True or False to the
			// bags.
			if( locked == LockedStateType.True )
				return true;

			return false;
		}
	}
}
