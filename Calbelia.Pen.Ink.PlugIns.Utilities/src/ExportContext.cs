using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.PlugIns.Utilities
{
	/// <summary>
	/// What a host hands an export plug-in with its selection (parameters[0] of IPlugIn.Run):
	/// export as recognised text or as images, the IO tag that triggered the export if any, and
	/// whether the exported documents may be saved in place.
	/// </summary>
	public class ExportContext : IExportContext
	{
		private bool		m_exportAsText;
		private ITagInfo	m_tagInfo;
		private bool		m_canPersistDocument;

		/// <summary>
		/// A context for whole stored documents, which may be saved in place.
		/// </summary>
		public ExportContext(bool exportAsText, ITagInfo tagInfo) : this(exportAsText, tagInfo, true)
		{
		}

		public ExportContext(bool exportAsText, ITagInfo tagInfo, bool canPersistDocument)
		{
			m_exportAsText			= exportAsText;
			m_tagInfo				= tagInfo;
			m_canPersistDocument	= canPersistDocument;
		}

		public bool ExportAsText
		{
			get { return m_exportAsText; }
		}

		public ITagInfo TagInfo
		{
			get { return m_tagInfo; }
		}

		public bool CanPersistDocument
		{
			get { return m_canPersistDocument; }
		}
	}
}
