using System.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Serializes calbelia comments.
	/// </summary>
	/// <seealso cref="Comment"/>
	internal abstract class XmlCommentSerializer
	{
		#region Protected or private members.
		/// <summary>
		/// The reader from which this serializer was constructed.
		/// Null if the serializer was construted from a writer instance.
		/// </summary>
		protected XmlTextReader m_reader;
		/// <summary>
		/// The writer from which this serializer was constructed.
		/// Null if the serializer was constructed from a reader instance.
		/// </summary>
		protected XmlTextWriter m_writer;


		#endregion

		#region delcarations
		/// <summary>
		/// Reads a comment
		/// </summary>
		/// <returns>The resulting read comment.</returns>
		public abstract IComment Read();

		/// <summary>
		/// Writes a comment.
		/// </summary>
		/// <param name="comment">The comment to write in xml.</param>
		public abstract void Write(IComment comment);
		#endregion

		#region constructors
		/// <summary>
		/// Constructor that given a reader positionned at the first node of the comment serialization, allow serializing.
		/// </summary>
		/// <param name="reader">The reader positioned on the comment first node.</param>
		public XmlCommentSerializer(XmlTextReader reader)
		{
			// Built from a reader only; m_writer stays null.
			m_reader = reader;
		}
		/// <summary>
		/// Constructor that given a writer positionned where a comment is suppost to be written in the provided stream, allow serializing.
		/// </summary>
		/// <param name="writer">The writer positioned where a comment is suppost to be written in the provided stream.</param>
		public XmlCommentSerializer(XmlTextWriter writer)
		{
			// Built from a writer only; m_reader stays null.
			m_writer = writer;
		}
		#endregion
	}
}
