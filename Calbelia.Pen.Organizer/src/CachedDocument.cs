/*
 * Wraps a handwritten document for a document cache. Two wrappers are equal only when they hold
 * the very same IDocument instance, and they hash alike in that case. A public flag records
 * removal from the cache.
 */
namespace Calbelia.Pen.Organizer
{
	using System.Windows.Forms;
	using System.Drawing;

	using Calbelia.Collections;
	using Calbelia.Runtime;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Log;

	using Calbelia.Resources;


	using Calbelia.Pen.Ink.HandwrittenData;
	using Calbelia.Pen.Ink.Sdk;
	using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;

	public class CachedDocument
	{
		public IDocument	Document;
		/// <summary>
		/// A plain public flag with no logic here; it stays false until a caller sets it.
		/// </summary>
		public bool			RemovedFromCache;

		public CachedDocument( IDocument document )
		{
			Document = document;
		}

		#region Overridden methods
		public override bool Equals( object obj )
		{
			CachedDocument cached = obj as CachedDocument;
			if ( cached == null )
			{
				return false;
			}
			// Compares by reference, not through IDocument.Equals, so two separate objects loaded
			// from the same file count as different entries.
			return object.ReferenceEquals( Document, cached.Document );
		}

		public override int GetHashCode()
		{
			// Equal wrappers share one Document instance, so they produce the same hash; a null
			// Document throws here.
			return Document.GetHashCode();
		}

		public override string ToString()
		{
			return Document.FullName;
		}

		#endregion
	}
}
