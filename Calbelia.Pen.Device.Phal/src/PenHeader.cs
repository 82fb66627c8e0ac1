/*
 * Describes one pen: an id built from its serial number, a port, a brand, a platform string and a
 * protocol list, all set once by the constructor. Its revision and model flags come from splitting
 * the platform on "/" and testing the start of the second and third segments. Each flag re-splits
 * the string on every read.
 */
namespace Calbelia.Pen.Device.Phal {
	// Dependencies -----------------------------------------------------------
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using Evmetix;
	//   ---------------------------------------------------------------------
	[Serializable]
	public class PenHeader
	{

		private PenId m_id;
		private int m_port;
		private string m_brand;
		private string m_platform;
		private string[] m_protocols;


		public PenHeader( ulong serialNumber, int port, string brand, string platform, string[] protocols ) {
			m_id = new PenId( serialNumber );
			m_port = port;
			m_brand = brand;
			m_platform = platform;
			m_protocols = protocols;
		}

		public override string ToString() {
			// The builder starts with the id's string form and then appends platform and brand
			// with no separator between them.
			StringBuilder text = new StringBuilder( (string)m_id, 256 );
			text.Append( m_platform );
			text.Append( m_brand );
			return text.ToString();
		}
	

		public PenId Id {
			get {
				return m_id;
			}
		}

		public int Port {
			get {
				return m_port;
			}
		}


		public string Brand {
			get {
				return m_brand;
			}
		}


		public string Platform {
			get {
				return m_platform;
			}
		}

	
		public string[] Protocols {
			get {
				return m_protocols;
			}
		}


		public string GetPlatformRevision() {
			// Segment 1 is the text between the first and second slash, so "x/R4b/y" yields "R4b";
			// a platform without any slash has no segment 1 and the indexing throws.
			string[] platformSegments = Regex.Split( m_platform, "/" );
			return platformSegments[ 1 ];
		}


		public string GetPlatformModel() {
			string[] platformSegments = Regex.Split( m_platform, "/" );
			// Needs at least two slashes; "x/R4b/y" yields "y".
			return platformSegments[ 2 ];
		}


		public delegate void Handler( PenHeader pen );


		public bool IsR3 {
			get {
				return GetPlatformRevision().StartsWith( "R3" );
			}
		}


		public bool IsR4 {
			get {
				return GetPlatformRevision().StartsWith( "R4" );
			}
		}


		public bool IsDickens {
			get {
				return GetPlatformModel().StartsWith( "Dickens" );
			}
		}


		public bool IsShakespeare {
			get {
				return GetPlatformModel().StartsWith( "Shakespeare" );
			}
		}


		/// <summary>
		/// Network service support and the logical page list both follow the R3 revision, while
		/// Bluetooth support follows R4.
		/// </summary>
		public bool HasNetworkServiceSupport {
			get {
				return this.IsR3;
			}
		}


		public bool HasLogicalPageList {
			get {
				return this.IsR3;
			}
		}


		public bool HasBluetoothSupport {
			get {
				return this.IsR4;
			}
		}
	}
}
