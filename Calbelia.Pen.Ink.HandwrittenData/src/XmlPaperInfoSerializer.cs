/*
 * Abstract base for the paper information section of a page, wrapping either a reader or a writer.
 * The page reader calls Read with the shared reader on a paper node and the page to fill, and the
 * page writer calls Write with the page.
 */
#pragma warning disable

using System.Xml;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	internal abstract class XmlPaperInfoSerializer
	{
		//------------------------------------------------------------------------------------
		#region Constructor

		//
		// name: XmlPaperInfoSerializer.XmlPaperInfoSerializer
		// desc: Contructor.
		//
		public XmlPaperInfoSerializer (XmlTextReader reader)
		{
			this.m_reader = reader;
		}
		
		public XmlPaperInfoSerializer (XmlTextWriter writer)
		{
			this.m_writer = writer;
		}

		#endregion


		//------------------------------------------------------------------------------------
		#region Member properties		

		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;

		#endregion

		//------------------------------------------------------------------------------------
		#region Member functions
		
		public abstract void	Read	( IPage page );
		public abstract void	Write	( IPage page  );

		#endregion
	}
}
