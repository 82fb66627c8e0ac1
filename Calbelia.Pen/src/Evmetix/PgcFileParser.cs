/*
 * Parses a PGC file lazily, in big-endian order, from a FileStream. Each section (protocol
 * version, request header, pages, properties) is read on first property access: its Ensure method
 * seeks to the section's origin, builds the section object from this parser, and caches it. Later
 * origins depend on earlier sections, so reading Properties first parses the header and pages too.
 */
namespace Evmetix {
using System;
using System.IO;
using System.Net;

	public class PgcFileParser:IDisposable {
		BinaryReader m_reader;
		
		PgcProtocolVersion m_protocolVersion;
		PgcRequestHeader m_requestHeader;
		PgcPages m_pages;
		PgcProperties m_properties;
		
	// General
		public PgcFileParser(FileStream stream) {
			// Reading ProtocolVersion here parses the bytes at offset 0 at once; a file at 2.0 is
			// rejected, while 1.x is accepted.
			m_reader = new System.IO.BinaryReader(stream, System.Text.Encoding.UTF8);
			
			if ( ProtocolVersion.Major > 1 ) {
				throw new NotSupportedException(string.Format("{0} : PGC protocol {1}.{2} not supported",stream.Name,ProtocolVersion.Major,ProtocolVersion.Minor));
			}
		}
		
		~PgcFileParser() {
			// The finalizer passes false, so only an explicit Dispose closes the reader.
			Dispose(false);
		}
		
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		protected virtual void Dispose(bool disposing) {
			if ( disposing ) {
				// Closing the BinaryReader also closes the FileStream given to the constructor.
				m_reader.Close();
			}
		}
		
	// Properties
		public PgcProtocolVersion ProtocolVersion {
			get {
				EnsureProtocolVersion();
				return m_protocolVersion;
			}
		}
		
		public PgcRequestHeader RequestHeader {
			get {
				EnsureRequestHeader();
				return m_requestHeader;
			}
		}
		
		public PgcPages Pages {
			get {
				EnsurePages();
				return m_pages;
			}
		}
		
		public PgcProperties Properties {
			get {
				EnsureProperties();
				return m_properties;
			}
		}

		public byte[] Content
		{
			get { return ReadAll(); }
		}

	// Origins
		long RequestHeaderOrigin {
			get {
				// The request header follows the two bytes at the start of the file that the
				// protocol version is read from.
				return 2;
			}
		}
		
		long PageDataOrigin {
			get {
				// This reads RequestHeader, which may parse it and move the stream.
				return RequestHeaderOrigin + RequestHeader.Size;
			}
		}
		
		long PropertiesOrigin {
			get {
				return Pages.EndPosition;
			}
		}
		
	// EnsureSomething
		void EnsureProtocolVersion() {
			if ( m_protocolVersion == null ) {
				Seek(0,SeekOrigin.Begin);
				m_protocolVersion = new PgcProtocolVersion(this);
			}
		}
		
		void EnsureRequestHeader() {
			if ( m_requestHeader == null ) {
				Seek(RequestHeaderOrigin,SeekOrigin.Begin);
				m_requestHeader = new PgcRequestHeader(this);
			}
		}
		
		void EnsurePages() {
			if ( m_pages == null ) {
				// The origin is evaluated before this Seek, so any header parsing happens first;
				// RequestHeader is cached by the time PageCount is read.
				Seek(PageDataOrigin,SeekOrigin.Begin);
				m_pages = new PgcPages(this,RequestHeader.PageCount);
			}
		}
		
		void EnsureProperties() {
			if ( m_properties == null ) {
				Seek(PropertiesOrigin,SeekOrigin.Begin);
				m_properties = new PgcProperties(this);
			}
		}
		
	// Primitives
		internal long StreamPosition {
			get {
				return m_reader.BaseStream.Position;
			}
		}
		
		internal void Seek(long offset) {
			Seek(offset,SeekOrigin.Current);
		}

		internal void Seek(long offset,SeekOrigin origin) {
			m_reader.BaseStream.Seek(offset,origin);
		}
		
		internal bool Eof() {
			return m_reader.BaseStream.Position>=m_reader.BaseStream.Length;
		}
		
		internal byte ReadByte() {
			return m_reader.ReadByte();
		}
		
		internal byte[] ReadBytes(int count) {
			return m_reader.ReadBytes(count);
		}
		
		internal byte[] ReadAll() {
			System.IO.Stream s=m_reader.BaseStream;
			s.Seek(0,SeekOrigin.Begin);
			long length=s.Length;
			// This leaves the stream at its end; the lazy sections are unaffected because each
			// seeks to its own origin.
			return m_reader.ReadBytes((int)length);
		}

		internal short ReadInt16() {
			// Values are stored big-endian and are swapped to host order.
			return IPAddress.NetworkToHostOrder(m_reader.ReadInt16());
		}
		
		internal int ReadInt32() {
			return IPAddress.NetworkToHostOrder(m_reader.ReadInt32());
		}
		
		internal long ReadInt64() {
			return IPAddress.NetworkToHostOrder(m_reader.ReadInt64());
		}

		internal ushort ReadUInt16() {
			// The cast keeps the bits, so a read of -1 becomes 65535.
			return (ushort)ReadInt16();
		}
		
		internal uint ReadUInt32() {
			return (uint)ReadInt32();
		}
		
		internal ulong ReadUInt64() {
			return (ulong)ReadInt64();
		}
	}
}
