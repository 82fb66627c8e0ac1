// Stand-in for the CDO 1.21 interop assembly (namespace Microsoft.Cdo, ProgID "MAPI.Session"): only the
// members Pen.Ink.OutlookPlugIn's CdoHelper calls. A message is the Outlook stand-in's item file
// (OutlookStandIn/<EntryID>.txt under the temp folder); fields added to it or to its attachments are
// appended to that file as "Field: <name> = <value>" lines by Message.Update.
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Microsoft.Cdo
{
	public enum CdoPropTags
	{
		CdoPR_ATTACH_MIME_TAG = 0x370E001E,
	}

	public interface Session
	{
		object Logon( object ProfileName, object ProfilePassword, object ShowDialog, object NewSession, object ParentWindow, object NoMail, object ProfileInfo );
		object GetMessage( object MessageID, object StoreID );
		void Logoff();
	}

	public class SessionClass : Session
	{
		/// <summary>
		/// Ignores every argument and returns null, whereas CDO's Logon signs on to a MAPI profile.
		/// </summary>
		public object Logon( object ProfileName, object ProfilePassword, object ShowDialog, object NewSession, object ParentWindow, object NoMail, object ProfileInfo )
		{
			return null;
		}

		public object GetMessage( object MessageID, object StoreID )
		{
			string path = Path.Combine( Path.Combine( Path.GetTempPath(), "OutlookStandIn" ), MessageID + ".txt" );
			if( !File.Exists( path ) )
			{
				throw new ArgumentException( "No message " + MessageID );
			}
			return new Message( path );
		}

		/// <summary>
		/// The body is empty here, whereas CDO's Logoff ends the MAPI session.
		/// </summary>
		public void Logoff()
		{
		}
	}

	public class Message
	{
		private readonly string m_path;
		private readonly Fields m_fields;
		private readonly Attachments m_attachments;

		internal Message( string path )
		{
			m_path = path;
			m_fields = new Fields( "Message" );
			m_attachments = new Attachments();
			foreach( string line in File.ReadAllLines( path ) )
			{
				if( line.StartsWith( "Attachment: " ) )
				{
					m_attachments.Add( new Attachment( line.Substring( "Attachment: ".Length ) ) );
				}
			}
		}

		public object Attachments { get { return m_attachments; } }

		public object Fields { get { return m_fields; } }

		/// <summary>
		/// MakePermanent and RefreshObject are ignored here. The new fields are appended to the
		/// text file and then forgotten, whereas CDO saves the changes to the message store.
		/// </summary>
		public void Update( object MakePermanent, object RefreshObject )
		{
			StringBuilder text = new StringBuilder();
			m_fields.Flush( text );
			foreach( Attachment attachment in m_attachments.Items )
			{
				( (Fields)attachment.Fields ).Flush( text );
			}
			File.AppendAllText( m_path, text.ToString() );
		}
	}

	public class Attachments
	{
		private readonly ArrayList m_items = new ArrayList();

		internal ArrayList Items { get { return m_items; } }

		internal void Add( Attachment attachment )
		{
			m_items.Add( attachment );
		}

		public object Count { get { return m_items.Count; } }

		/// <summary>1-based, as in CDO.</summary>
		public object this[object index]
		{
			get { return m_items[Convert.ToInt32( index ) - 1]; }
		}
	}

	public class Attachment
	{
		private readonly Fields m_fields;

		internal Attachment( string name )
		{
			m_fields = new Fields( "Attachment " + name );
		}

		public object Fields { get { return m_fields; } }
	}

	public class Fields
	{
		private readonly string m_owner;
		private readonly ArrayList m_added = new ArrayList();

		internal Fields( string owner )
		{
			m_owner = owner;
		}

		public object Add( object Name, object Class, object Value, object PropsetID )
		{
			Field field = new Field( Name, Value == System.Reflection.Missing.Value ? Class : Value );
			m_added.Add( field );
			return field;
		}

		internal void Flush( StringBuilder text )
		{
			foreach( Field field in m_added )
			{
				text.AppendLine( "Field: " + m_owner + ": " + field.Name + " = " + field.Value );
			}
			m_added.Clear();
		}
	}

	public class Field
	{
		internal Field( object name, object value )
		{
			Name = name;
			Value = value;
		}

		public object Name { get; private set; }

		public object Value { get; private set; }
	}
}
