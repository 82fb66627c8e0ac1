/*
 * Wraps one Notes document COM object and reaches it only by late binding, calling its methods and
 * properties by name through reflection. Each setter calls FieldSetText with a fixed field name
 * and a string. Dates are formatted as short date text and times as short time text; TimeSpan
 * overloads first build a DateTime on today's date. Readers go through GetFirstItemText, and the
 * address and list-name properties filter out values containing "CN=" before splitting them.
 * Dispose releases the COM object and nulls the field; after that, every member except the item
 * readers throws when it calls GetType on the null field.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	/// Wraps a Notes document COM object and owns it: Dispose or the finalizer releases it.
	/// </summary>
	internal sealed class Document : IDocument
	{
		#region Constructor
		/// <summary>
		/// The object is stored as given, without a null check, and from here on this wrapper is
		/// responsible for releasing it.
		/// </summary>
		public Document( object document )
		{
			m_document = document;
		}
		#endregion

		#region Fields
		private const string FirstNameItemName = "FirstName";
		private const string LastNameItemName = "LastName";
		private const string ListNameItemName = "ListName";
		private const string InternetAddressItemName = "InternetAddress";
		private const string MailAddressItemName = "MailAddress";

		/// <summary>
		/// Address and ListName treat any value containing this text as unusable: it is skipped or
		/// replaced by an empty string.
		/// </summary>
		private const string InternAddressAbrev = "CN=";

		private const string ImportMethodName = "Import";
		private const string GotoFieldMethodName = "GotoField";
		private const string JpegImageParam = "JPEG IMAGE";
		private const string AppendItemValueMethodName = "AppendItemValue";
		private const string CreateRichTextItemMethodName = "CreateRichTextItem";
		private const string BodyParam = "Body";
		private const string FieldSetTextMethodName = "FieldSetText";
		private const string SubjectParam = "Subject";
		private const string EnterSendToParam = "EnterSendTo";
		private const string EnterCopyToParam = "EnterCopyTo";
		private const string EnterBlindCopyToParam = "EnterBlindCopyTo";
		private const string DueDateParam = "DueDate";
		private const string StartDateParam = "StartDate";
		private const string StartTimeParam = "StartTime";
		private const string EndDateParam = "EndDate";
		private const string EndTimeParam = "EndTime";
		private const string AlarmsParam = "Alarms";
		private const string SaveMethodName = "Save";

		private const string GetFirstItemMethodName = "GETFIRSTITEM";
		private const string TextPropertyName = "TEXT";

		/// <summary>
		/// Splitting keeps empty parts, so "a;,b" gives three elements, "a", "" and "b", and a
		/// trailing separator adds a final "".
		/// </summary>
		private char[] ItemSeparators = new char[] { ';', ',' };

		/// <summary>
		/// Null once disposed. The released object must not be used again, so no member should be
		/// called after Dispose.
		/// </summary>
		private object m_document;
		#endregion

		#region Destructor
		~Document()
		{
			Dispose( false );
		}
		#endregion

		#region Methods
		#region Private Methods
		/// <summary>
		/// The flag is not read: Dispose and the finalizer release the object the same way. Nulling
		/// the field makes a second call do nothing.
		/// </summary>
		private void Dispose( bool disposing )
		{
			if( m_document != null )
			{
				ComObjects.ReleaseComObject( m_document );
				m_document = null;
			}
		}
		#endregion
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose( true );
			// Without this, the finalizer would still run later, though it would find the field
			// already null.
			GC.SuppressFinalize( this );
		}

		#endregion

		#region IDocument Members

		public IRichTextItem CreateBodyField()
		{
			Type documentType = m_document.GetType();

			// Creates a rich text item named Body on the document and returns it wrapped in a new
			// RichTextItem.
			return new RichTextItem( documentType.InvokeMember(
							CreateRichTextItemMethodName, 
							BindingFlags.InvokeMethod, 
							null, 
							m_document, 
							new object[] { BodyParam } ) );
		}

		public void AppendItemValue( string fieldName, string val )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				AppendItemValueMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { fieldName, val } );
		}

		public void GotoBodyField()
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				GotoFieldMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { BodyParam } );
		}

		/// <summary>
		/// Imports the file at imagePath into the document, passing "JPEG IMAGE" as the import
		/// format name.
		/// </summary>
		public void ImportJpegImage( string imagePath )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				ImportMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { JpegImageParam, imagePath } );
		}

		/// <summary>
		/// All FieldSetText setters share this call shape and differ only in the field name and how
		/// the value is turned into text.
		/// </summary>
		public void FieldSetTextSubject( string subject )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { SubjectParam, subject } );
		}

		public void FieldSetTextEnterSendTo( string to )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember( 
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { EnterSendToParam, to } );
		}

		public void FieldSetTextEnterCopyTo( string cc )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { EnterCopyToParam, cc } );
		}

		public void FieldSetTextEnterBlindCopyTo( string bcc )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { EnterBlindCopyToParam, bcc } );
		}

		public void FieldSetTextBody( string text )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { BodyParam, text } );
		}

		/// <summary>
		/// Dates go to Notes as text in the current culture's short date format.
		/// </summary>
		public void FieldSetTextDueDate( DateTime dueDate )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { DueDateParam, dueDate.ToShortDateString() } );
		}	

		public void FieldSetTextStartDate( DateTime startDate )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { StartDateParam, startDate.ToShortDateString() } );
		}	

		/// <summary>
		/// Only the hours and minutes of the TimeSpan are used, and today's date fills the rest.
		/// For example, 1.09:30:45 becomes today at 09:30. Only the short time text reaches Notes.
		/// </summary>
		public void FieldSetTextStartTime( TimeSpan startTime )
		{
			DateTime dt = DateTime.Now; 
			FieldSetTextStartTime( new DateTime( dt.Year, dt.Month, dt.Day, startTime.Hours, startTime.Minutes, 0 ) );
		}

		public void FieldSetTextStartTime( DateTime startTime )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { StartTimeParam, startTime.ToShortTimeString() } );
		}	

		public void FieldSetTextEndDate( DateTime endDate )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { EndDateParam, endDate.ToShortDateString() } );
		}	

		/// <summary>
		/// Converts the TimeSpan the same way as the FieldSetTextStartTime(TimeSpan) overload: days
		/// and seconds are dropped, and today's date is used.
		/// </summary>
		public void FieldSetTextEndTime( TimeSpan endTime )
		{
			DateTime dt = DateTime.Now; 
			FieldSetTextEndTime( new DateTime( dt.Year, dt.Month, dt.Day, endTime.Hours, endTime.Minutes, 0 ) );
		}

		public void FieldSetTextEndTime( DateTime endTime )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { EndTimeParam, endTime.ToShortTimeString() } );
		}	

		/// <summary>
		/// Always writes the text "1" to the Alarms field. This class cannot clear the field or set
		/// any other value.
		/// </summary>
		public void FieldSetTextAlarm( )
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				FieldSetTextMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { AlarmsParam, "1" } );
		}	

		public void Save()
		{
			Type documentType = m_document.GetType();

			documentType.InvokeMember(
				SaveMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_document, 
				new object[] { true, false } );
		}

		/// <summary>
		/// A missing item or any exception gives String.Empty. The callers below use IndexOf on the
		/// result without a null check.
		/// </summary>
		public string GetFirstItemText( string itemName )
		{
			try 
			{
				object item = m_document.GetType().InvokeMember(
					GetFirstItemMethodName,
					BindingFlags.InvokeMethod,
					null,
					m_document,
					new object[] { itemName } );

				if ( item != null )
				{
					// A TEXT value that is not a string makes the cast throw. The catch below
					// turns that into String.Empty.
					return (string) item.GetType().InvokeMember(
						TextPropertyName,
						BindingFlags.GetProperty,
						null,
						item,
						null );
				}
			}
			catch
			{
			}

			return String.Empty;
		}

		public string FirstName
		{
			get { return GetFirstItemText( FirstNameItemName ); }
		}

		public string LastName
		{
			get { return GetFirstItemText( LastNameItemName ); }
		}

		private string Address
		{
			get	
			{
				string strAddress = GetFirstItemText( InternetAddressItemName );
				if( strAddress.Trim().Length != 0 && strAddress.IndexOf( InternAddressAbrev ) < 0 )
				{
					return strAddress.ToLower();
				}
				else
				{
					strAddress = GetFirstItemText( MailAddressItemName );
					// MailAddress is used without the blank check. A blank MailAddress is returned
					// as it is, and one containing "CN=" gives "".
					if( strAddress.IndexOf( InternAddressAbrev ) >= 0 )
					{
						return "";
					}
					else
					{
						return strAddress.ToLower();
					}
				}
			}
		}

		/// <summary>
		/// An empty address yields a one-element array holding "", not an empty array.
		/// </summary>
		public string[] Addresses 
		{
			get	
			{
				// Each access reads the items again through COM. Nothing is cached, so repeated
				// calls repeat the work.
				return Address.Split( ItemSeparators );
			}
		}

		private string ListName
		{
			get	
			{
				string strName = GetFirstItemText( ListNameItemName );
				// Same "CN=" rule as Address: such a value becomes "".
				return ( strName.IndexOf( InternAddressAbrev ) >= 0 ) ? "" : strName;
			}
		}

		public string[] ListNames
		{
			get	
			{
				// Like Addresses, this reads the item on every access and never returns an empty
				// array.
				return ListName.Split( ItemSeparators );
			}
		}

		/// <summary>
		/// This is the raw COM object, still owned by this wrapper. It is released once the wrapper
		/// is disposed.
		/// </summary>
		public object DocumentObj 
		{
			get { return m_document; }
		}
		#endregion
	}
}
