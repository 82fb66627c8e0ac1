/*
 * Abstract base for reading and writing a list of pages as XML. Each instance wraps either a
 * reader or a writer, chosen by the constructor, and subclasses implement Read and Write for one
 * format version.
 */
#pragma warning disable

using System.Xml;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	internal abstract class XmlPagesSerializer
	{
		//------------------------------------------------------------------------------------
		#region Constructor

		//
		// name: XmlPagesSerializer.XmlPagesSerializer
		// desc: Contructor.
		//
		public XmlPagesSerializer (XmlTextReader reader)
		{
			this.m_reader = reader;
		}
		
		public XmlPagesSerializer (XmlTextWriter writer)
		{
			this.m_writer = writer;
		}

		#endregion


		//------------------------------------------------------------------------------------
		#region Member properties		

		protected XmlTextReader m_reader;
		/// <summary>
		/// Only the field matching the constructor used is set; the other stays null.
		/// </summary>
		protected XmlTextWriter m_writer;

		#endregion

		//------------------------------------------------------------------------------------
		#region Member functions
		
		public abstract void	Read	( IPageList pages, ModelType model );
		public abstract void	Write	( IPageList pages, bool compressed );

		#endregion
	}
}
