using System;
using System.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// <c>XmlHistorySerializer</c> gives basic methods to serialize and deserialize <tt>IHistory</tt> object
	/// </summary>
	internal abstract class XmlHistorySerializer
	{
		/// <summary>
		/// Xml reader
		/// </summary>
		protected XmlTextReader m_reader = null;
		/// <summary>
		/// Xml writer
		/// </summary>
		protected XmlTextWriter m_writer = null;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="reader">XmlTextReader to use</param>
		public XmlHistorySerializer( XmlTextReader reader )
		{
			m_reader = reader;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer">XmlTextWriter to use</param>
		public XmlHistorySerializer( XmlTextWriter writer)
		{
			m_writer = writer;
		}
		/// <summary>
		/// Read an history in the Xml file using an XmlTextReader
		/// </summary>
		/// <param name="history">The history to fill</param>
		public abstract void Read(IHistory history);
		/// <summary>
		/// Write an history to the Xml file using an XmlTextWriter
		/// </summary>
		/// <param name="history">The history to Write</param>
		public abstract void Write(IHistory history);
	}

	/// <summary>
	/// Version 1.0 history format: dates are written with the "G" pattern of the fr-CH culture, so
	/// files only round-trip when read back with that same culture.
	/// </summary>
	internal class XmlHistorySerializer_1_0 : XmlHistorySerializer
	{
		/// <summary>
		/// Formt provider to be used in the DateTime.ToString( a, b)
		/// </summary>
		protected IFormatProvider m_formatProvider = new System.Globalization.CultureInfo("fr-CH",	false);

		public XmlHistorySerializer_1_0(XmlTextReader reader) : base(reader)
		{
		}		
		public XmlHistorySerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}
		/// <summary>
		/// Read an history in the Xml file using an XmlTextReader
		/// </summary>
		/// <param name="history">The history to fill</param>
		public override void Read(IHistory history)
		{
			// The reader must be positioned on the History start element; the loop below consumes
			// nodes up to and including its end tag.
			Require.IsTrue(null != m_reader);
			Require.AreEqual(XmlTags.HistoryNode.Name, m_reader.Name);
			Require.AreEqual( XmlNodeType.Element, m_reader.NodeType);

			// So far, we haven't find the end of the History node
			bool bNotEOF = true;

			// A self-closing History element has no end tag, so entering the loop would read past
			// it into sibling nodes.
			if (!m_reader.IsEmptyElement)
			{
				// While we have node to read and not end of file
				while (( bNotEOF) && (m_reader.Read())) 
				{
					switch (m_reader.Name) 
					{
						// The reader may be on the LastSync start or end tag; on the end tag
						// IsEmptyElement is false and ReadString returns an empty string,
						// ParseExact throws, and MinValue is returned and overwrites the value
						// just read.
						case XmlTags.HistoryNode.LastSyncNode.Name:
							history.LastDownloaded = ReadLastDownloadedDateTime();
							break;
	
						// Actions is written but never loaded; it stays in the format for
						// compatibility only.
						case XmlTags.HistoryNode.ActionsNode.Name:
							break;
							
						case XmlTags.HistoryNode.Name:
							// Only the closing History tag ends the loop; the opening tag has the
							// same name and must not stop it.
							if (XmlNodeType.EndElement == m_reader.NodeType) bNotEOF = false;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Read the last downloaded date in the Xml file using an XmlTextReader
		/// </summary>
		/// <returns>the last downloaded date that was read</returns>
		protected virtual DateTime ReadLastDownloadedDateTime() 
		{
			// Any parse failure, such as a date written under another culture, yields MinValue
			// instead of aborting the whole page load.
			try
			{
				// An empty element means no date was saved, matching Write, which leaves the
				// element empty for MinValue.
				return m_reader.IsEmptyElement 
					? DateTime.MinValue 
					: DateTime.ParseExact( m_reader.ReadString(), XmlTags.HistoryNode.LastSyncNode.Format, m_formatProvider);
			}
			catch 
			{
				return DateTime.MinValue; // if an error occurred or if the date didn't  exist
			}
		}


		/// <summary>
		/// Write an history to the Xml file using an XmlTextWriter
		/// </summary>
		/// <param name="history">The history to Write</param>
		public override void Write(IHistory history) 
		{
			Require.IsTrue(null != m_writer);
			m_writer.WriteStartElement(XmlTags.HistoryNode.Name);

			// LastSync
			m_writer.WriteStartElement(XmlTags.HistoryNode.LastSyncNode.Name);
			// MinValue is the "no date" marker: it is stored as an empty element rather than as
			// text, so readers map it back to MinValue.
			if (DateTime.MinValue != history.LastDownloaded)
			{
				m_writer.WriteString( history.LastDownloaded.ToString(
					XmlTags.HistoryNode.LastSyncNode.Format, m_formatProvider));
			}
			m_writer.WriteEndElement(); // LastSync

			// Created and LastModified are always written empty; Read ignores both.
			m_writer.WriteStartElement(XmlTags.HistoryNode.CreatedNode.Name);
			m_writer.WriteEndElement(); // Create Node

			m_writer.WriteStartElement(XmlTags.HistoryNode.LastModifiedNode.Name);
			m_writer.WriteEndElement(); // LastModified Node

			m_writer.WriteStartElement(XmlTags.HistoryNode.ActionsNode.Name);
			m_writer.WriteEndElement(); // Actions Node

			m_writer.WriteEndElement(); // History
		}

		internal class XmlTags
		{
			public class HistoryNode
			{
				public const string Name = "History";
				public class LastSyncNode
				{
					public const string Name = "LastSync";
					public const string Format = "G";
				}
				public class CreatedNode
				{
					public const string Name = "Created";
					public const string Format = "G";
				}
				public class LastModifiedNode
				{
					public const string Name = "LastModified";
					public const string Format = "G";
				}
				public class ActionsNode
				{
					public const string Name = "Actions";
				}
			}

		}
	}

	/// <summary>
	/// Version 2.0 renames LastSync to LastDownloaded, adds FirstStrokeDate, and switches to the
	/// invariant culture; "G" still formats the date, now in invariant form.
	/// </summary>
	internal class XmlHistorySerializer_2_0 : XmlHistorySerializer_1_0
	{
		public XmlHistorySerializer_2_0(XmlTextReader reader) : base(reader)
		{
			// Replaces the fr-CH provider set by the base field initializer, which runs before
			// this constructor body.
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}
		public XmlHistorySerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}
		/// <summary>
		/// Read an history in the Xml file using an XmlTextReader
		/// </summary>
		/// <param name="history">The history to fill</param>
		public override void Read(IHistory history)
		{
			Require.IsTrue(null != m_reader);
			Require.AreEqual(XmlTags.HistoryNode.Name, m_reader.Name);
			Require.AreEqual( XmlNodeType.Element, m_reader.NodeType);

			// So far, we haven't find the end of the History node
			bool bNotEOF = true;

			if (!m_reader.IsEmptyElement)
			{
				// While we have node to read and not end of file
				while (( bNotEOF) && (m_reader.Read())) 
				{
					switch (m_reader.Name) 
					{
						// As in 1.0, this case also fires on the end tag, where the empty text
						// parses to MinValue.
						case XmlTags.HistoryNode.LastDownloadedNode.Name:
							history.LastDownloaded = ReadLastDownloadedDateTime();
							break;

						case XmlTags.HistoryNode.FirstStrokeDateNode.Name:
							// FirstStrokeDate follows the same empty-element-means-MinValue rule
							// as LastDownloaded.
							history.FirstStrokeDate = ReadFirstStrokDate();
							break;

						case XmlTags.HistoryNode.ActionsNode.Name:
							break;
							
						case XmlTags.HistoryNode.Name:
							if (XmlNodeType.EndElement == m_reader.NodeType) 
								bNotEOF = false;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Read the last downloaded date in the Xml file using an XmlTextReader
		/// </summary>
		/// <returns>the last downloaded date that was read</returns>
		protected override DateTime ReadLastDownloadedDateTime() 
		{
			try
			{
				return m_reader.IsEmptyElement 
					? DateTime.MinValue 
					: DateTime.ParseExact( m_reader.ReadString(), 
					XmlTags.HistoryNode.LastDownloadedNode.Format, 
					m_formatProvider);
			}
			catch 
			{
				return DateTime.MinValue; // if an error occurred or if the date didn't  exist
			}
		}

		/// <summary>
		/// Read the last first stroke date in the Xml file using an XmlTextReader
		/// </summary>
		/// <returns>the last first stroke date that was read</returns>
		protected DateTime ReadFirstStrokDate() 
		{
			try
			{
				return m_reader.IsEmptyElement 
					? DateTime.MinValue 
					: DateTime.ParseExact( m_reader.ReadString(), 
					XmlTags.HistoryNode.FirstStrokeDateNode.Format, 
					m_formatProvider);
			}
			catch 
			{
				return DateTime.MinValue; // if an error occurred or if the date didn't  exist
			}
		}


		/// <summary>
		/// Write an history to the Xml file using an XmlTextWriter
		/// </summary>
		/// <param name="history">The history to Write</param>
		public override void Write(IHistory history) 
		{
			Require.IsTrue(null != m_writer);
			m_writer.WriteStartElement(XmlTags.HistoryNode.Name);

			// LastDownloaded
			m_writer.WriteStartElement(XmlTags.HistoryNode.LastDownloadedNode.Name);
			if (DateTime.MinValue != history.LastDownloaded)
			{
				m_writer.WriteString( history.LastDownloaded.ToString(
					XmlTags.HistoryNode.LastDownloadedNode.Format, m_formatProvider));
			}
			m_writer.WriteEndElement(); // LastDownloaded

			// First Stroke Date
			m_writer.WriteStartElement(XmlTags.HistoryNode.FirstStrokeDateNode.Name);
			if (DateTime.MinValue != history.FirstStrokeDate)
			{
				m_writer.WriteString( history.FirstStrokeDate.ToString(
					XmlTags.HistoryNode.FirstStrokeDateNode.Format, m_formatProvider));
			}
			m_writer.WriteEndElement(); // FirstStrokeDate

			// Actions
			m_writer.WriteStartElement(XmlTags.HistoryNode.ActionsNode.Name);
			m_writer.WriteEndElement(); // Actions

			m_writer.WriteEndElement(); // History
		}

		/// <summary>
		/// Hides the 1.0 tag set, so code inside this class resolves XmlTags to the 2.0 element
		/// names.
		/// </summary>
		internal new class XmlTags
		{
			public class HistoryNode
			{
				public const string Name = "History";
				public class LastDownloadedNode
				{
					public const string Name = "LastDownloaded";
					public const string Format = "G";
				}
				public class FirstStrokeDateNode
				{
					public const string Name = "FirstStrokeDate";
					public const string Format = "G";
				}
				public class ActionsNode
				{
					public const string Name = "Actions";
				}
			}

		}
	}

}
