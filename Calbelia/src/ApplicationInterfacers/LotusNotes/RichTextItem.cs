/*
 * Wraps a late-bound COM rich-text item so that an image file can be embedded into it by calling
 * its EmbedObject method by name through reflection. Dispose or the finalizer releases the COM
 * object once and clears the field.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	internal sealed class RichTextItem : IRichTextItem
	{
		#region Constructor
		public RichTextItem( object body )
		{
			m_body = body;
		}
		#endregion
	
		#region Destructor
		~RichTextItem()
		{
			Dispose( false );
		}
		#endregion
	
		#region Fields
		private const string EmbedObjectMethodName = "EmbedObject";
		private object m_body;
		#endregion
	
		#region IDisposable Members
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

		#region Methods
		#region Private Methods
		private void Dispose( bool disposing )
		{
			if( m_body != null )
			{
				ComObjects.ReleaseComObject( m_body );
				m_body = null;
			}
		}
		#endregion
		#endregion

		#region IRichTextItem Members

		public void EmbedImageObject( string imagePath )
		{
			Type bodyType = m_body.GetType();

			// Passes three arguments in this order: the numeric constant as it stands, an empty
			// string, and the image path.
			bodyType.InvokeMember(
				EmbedObjectMethodName, 
				BindingFlags.InvokeMethod, 
				null, 
				m_body, 
				new object[] { 1454, string.Empty, imagePath } );
		}
		#endregion
	}
}
