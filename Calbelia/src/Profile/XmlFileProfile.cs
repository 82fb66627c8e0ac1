/*
 * Lets XML file profiles read and write their document either directly on disk or through an
 * optional buffer. Without a buffer, each GetXmlDocument call loads the file afresh and each Save
 * writes it at once. With an XmlFileBuffer attached, both use one cached document that reaches
 * disk only on Flush or Close. The buffer can keep the file open so others can only read it.
 */
namespace Calbelia.Profile
{
using System;
using System.Xml;
using System.IO;

/// <summary>
/// Base class for all XmlProfiles. Just removes couple of lines of code from each real XmlProfile.
/// </summary>
public abstract class XmlFileProfile : FileProfile
{
	protected XmlFileBuffer m_buffer;

	protected XmlFileProfile(FileProfileId id) : base(id) {}
	protected XmlFileProfile(FileProfileId id, System.Text.Encoding encoding) : base(id, encoding) {}

	/// <summary>
	/// Disposing the returned buffer flushes pending changes and detaches it; the file stays locked
	/// while the buffer is open.
	/// </summary>
	public override IDisposable Buffering { get { return GetBuffer(true); } }

	protected XmlDocument GetXmlDocument()
	{
		if(m_buffer != null) return m_buffer.XmlDocument;

		string filePath = Path;
		if(File.Exists(filePath)) {
			XmlDocument doc = new XmlDocument();
			doc.Load(filePath);
			return doc;
		}

		// Returns null when no file exists yet, so callers must create the document themselves.
		return null;
	}

	protected void Save(XmlDocument doc)
	{
		// While buffered, saving only marks the cached document dirty; doc should be that cached
		// document, since it is what Flush writes.
		if(m_buffer != null)
			m_buffer.NeedsFlushing = true;
		else
			doc.Save(Path);
	}

	protected XmlFileBuffer GetBuffer(bool lockFile)
	{
		if(m_buffer == null)
			m_buffer = new XmlFileBuffer(this, lockFile);
		return m_buffer;
	}

	protected XmlFileBuffer DetachBuffer()
	{
		XmlFileBuffer tempBuffer = m_buffer;
		m_buffer = null;
		return tempBuffer;
	}

#region Buffer Class
	protected class XmlFileBuffer : IDisposable
	{
		public XmlFileBuffer(XmlFileProfile profile, bool lockFile)
		{
			m_profile = profile;

			// Open the existing file, giving the others read access and ourselves read and write access.
			if(lockFile) {
				string path = m_profile.Path;
				if(File.Exists(path))
					m_file = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
			}
		}
#region Destructors and Dispose()
		/// <summary>
		/// The finalizer drops pending changes and the file reference before Close, so no write
		/// happens during finalization, but the buffer still detaches from the profile.
		/// </summary>
		~XmlFileBuffer() { m_needsFlushing = false; m_file = null; Close(); }

		public void Dispose()
		{
			Close();
			GC.SuppressFinalize(this);
		}
#endregion

	#region Public properties
		public XmlDocument XmlDocument {
			get
			{
				if(m_document == null) {
					m_document = new XmlDocument();

					if(m_file != null) {
						// Rewinds the locked stream, which a previous Flush leaves at its end.
						m_file.Position = 0;
						m_document.Load(m_file);
					} else {
						string path = m_profile.Path;
						if(File.Exists(path))
							m_document.Load(path);
					}
				}
				return m_document;
			}
		}

		public bool IsEmpty { get { return XmlDocument.InnerXml.Length == 0; } }
		public bool Locked { get { return m_file != null; } }
		public bool NeedsFlushing { get { return m_needsFlushing; } set { m_needsFlushing = value; } }
	#endregion

	#region Write data to disk (or reset data).
		public void Load(System.Xml.XmlTextWriter writer)
		{
			writer.Flush();
			writer.BaseStream.Position = 0;
			if(m_document == null) m_document = new XmlDocument();
			m_document.Load(writer.BaseStream);

			m_needsFlushing = true;
		}

		public void Flush()
		{
			if(m_profile == null) throw new InvalidOperationException("Cannot flush an XmlFileBuffer object that has been closed.");
			if(m_document == null) return;

			if(m_file == null)
				m_document.Save(m_profile.Path);
			else {
				// Truncates the locked file before saving, so a shorter document leaves no old
				// bytes behind.
				m_file.SetLength(0);
				m_document.Save(m_file);
			}
			m_needsFlushing = false;
		}

		public void Reset()
		{
			if(m_profile == null) throw new InvalidOperationException("Cannot reset an XmlFileBuffer object that has been closed.");

			m_document = null;
			m_needsFlushing = false;
		}

		public void Close()
		{
			// A closed buffer has a null profile, which makes Close idempotent and makes Flush and
			// Reset throw.
			if(m_profile == null) return;

			if(m_needsFlushing)
				Flush();

			m_document = null;

			if(m_file != null) {
				m_file.Close();
				m_file = null;
			}

			if(m_profile != null)
				m_profile.DetachBuffer();

			m_profile = null;
		}
	#endregion

	#region Member variables.
		private XmlFileProfile m_profile;
		private XmlDocument m_document;
		private FileStream m_file;
		private bool m_needsFlushing;
	#endregion
	}
#endregion
}
}
