/*
 * Holds three lists of document paths (new, updated and failed) as plain settable arrays. It plugs
 * into the EventSender base by formatting numeric event ids through the DocumentSetEvent enum. All
 * three arrays start as null rather than empty, so readers must handle null.
 */
namespace Calbelia.Pen.Organizer
{
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Log;
	using Calbelia.Diagnostics.DesignByContract;

	using Calbelia.Runtime.Remoting;

	using Calbelia.Pen.Ink.HandwrittenData;
	using Calbelia.Pen.Ink.Download;

	public class DocumentSet : EventSender, IDocumentSet
	{
		/// <summary>
		/// An id with no matching enum member formats as its number, because Enum.ToString falls
		/// back to the numeric value.
		/// </summary>
		protected override string DoFormatEvent( int eventId )
		{
			return( ((DocumentSetEvent) eventId).ToString() );
		}

		#region Accessing updated documents

		public string[] UpdatedDocuments
		{
			get
			{
				// Returns the stored array itself, not a copy, so the caller and this object share
				// it.
				return( m_updatedDocuments );
			}
		
			set
			{
				m_updatedDocuments = value;
			}
		}

		private string[] m_updatedDocuments = null;
		#endregion

		#region Accessing new documents

		public string[] NewDocuments
		{
			get
			{
				return( m_newDocuments );
			}
		
			set
			{
				m_newDocuments = value;
			}
		}

		private string[] m_newDocuments = null;
		#endregion

		#region Accessing failed documents

		public string[] FailedDocuments
		{
			get
			{
				return( m_failedDocuments );
			}
		
			set
			{
				m_failedDocuments = value;
			}
		}

		private string[] m_failedDocuments = null;
		#endregion
	}
}
