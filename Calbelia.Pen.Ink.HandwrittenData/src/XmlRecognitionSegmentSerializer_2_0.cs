namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.Globalization;
  using System.Xml;

  using Calbelia.Diagnostics.DesignByContract;

  /// <summary>
  /// Reads and writes one recognition segment as a "Seg" element (version 2.0 and later): the
  /// stroke and point range as attributes, then the candidates in rank order, then the
  /// sub-segments as nested "Seg" elements (text, lines, words).
  /// <code>
  /// &lt;Seg firstStroke="0" firstPoint="0" lastStroke="1" lastPoint="14"&gt;
  ///   &lt;Cand text="hello" confidence="0.9"/&gt;
  ///   &lt;Seg ...&gt;...&lt;/Seg&gt;
  /// &lt;/Seg&gt;
  /// </code>
  /// </summary>
  internal class XmlRecognitionSegmentSerializer_2_0 : XmlRecognitionSegmentSerializer
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentSerializer_2_0"/> class.
    /// </summary>
    public XmlRecognitionSegmentSerializer_2_0(XmlTextReader reader) : base(reader)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentSerializer_2_0"/> class.
    /// </summary>
    public XmlRecognitionSegmentSerializer_2_0(XmlTextWriter writer) : base(writer)
    {
    }
    #endregion // Constructor

    #region Read
    /// <summary>
    /// Reads the "Seg" element the reader stands on into the given segment, whose previous
    /// content is cleared. The reader is left on the matching end tag (or on the element when it
    /// is empty), so the caller's next Read moves past this segment.
    /// </summary>
    public override void Read(IRecognitionSegment segment)
    {
      Require.IsTrue(m_reader != null);
      Require.AreEqual(XmlTags.SegNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      segment.Clear();
      bool isEmpty = m_reader.IsEmptyElement;
      segment.FirstStrokeIndex = ReadInt(XmlTags.SegNode.FirstStrokeAttribute.Name);
      segment.FirstPointIndex = ReadInt(XmlTags.SegNode.FirstPointAttribute.Name);
      segment.LastStrokeIndex = ReadInt(XmlTags.SegNode.LastStrokeAttribute.Name);
      segment.LastPointIndex = ReadInt(XmlTags.SegNode.LastPointAttribute.Name);
      m_reader.MoveToElement();

      bool read = !isEmpty;
      while (read && m_reader.Read())
      {
        switch (m_reader.Name)
        {
          case XmlTags.SegNode.CandidateNode.Name:
            if (m_reader.NodeType == XmlNodeType.Element)
            {
              string text = m_reader.MoveToAttribute(XmlTags.SegNode.CandidateNode.TextAttribute.Name) ? m_reader.Value : string.Empty;
              float confidence = m_reader.MoveToAttribute(XmlTags.SegNode.CandidateNode.ConfidenceAttribute.Name) ? Convert.ToSingle(m_reader.Value, m_formatProvider) : 0f;
              m_reader.MoveToElement();
              segment.Candidates.Add(Factory.CreateRecognitionCandidate(text, confidence));
            }
            break;

          case XmlTags.SegNode.Name:
            if (m_reader.NodeType == XmlNodeType.Element)
            {
              // A nested segment is read by the same serializer, which stops on its end tag.
              IRecognitionSegment subSegment = Factory.CreateRecognitionSegment();
              Read(subSegment);
              segment.SubSegments.Add(subSegment);
            }
            else if (m_reader.NodeType == XmlNodeType.EndElement)
            {
              read = false;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Reads an integer attribute of the current element; a missing attribute gives 0.
    /// </summary>
    private int ReadInt(string name)
    {
      return m_reader.MoveToAttribute(name) ? Convert.ToInt32(m_reader.Value, m_formatProvider) : 0;
    }
    #endregion // Read

    #region Write
    /// <summary>
    /// Writes the segment, its candidates and its sub-segments.
    /// </summary>
    public override void Write(IRecognitionSegment segment)
    {
      Require.IsTrue(m_writer != null);

      m_writer.WriteStartElement(XmlTags.SegNode.Name);
      m_writer.WriteAttributeString(XmlTags.SegNode.FirstStrokeAttribute.Name, segment.FirstStrokeIndex.ToString(m_formatProvider));
      m_writer.WriteAttributeString(XmlTags.SegNode.FirstPointAttribute.Name, segment.FirstPointIndex.ToString(m_formatProvider));
      m_writer.WriteAttributeString(XmlTags.SegNode.LastStrokeAttribute.Name, segment.LastStrokeIndex.ToString(m_formatProvider));
      m_writer.WriteAttributeString(XmlTags.SegNode.LastPointAttribute.Name, segment.LastPointIndex.ToString(m_formatProvider));

      foreach (IRecognitionCandidate candidate in segment.Candidates)
      {
        m_writer.WriteStartElement(XmlTags.SegNode.CandidateNode.Name);
        m_writer.WriteAttributeString(XmlTags.SegNode.CandidateNode.TextAttribute.Name, candidate.Text);
        m_writer.WriteAttributeString(XmlTags.SegNode.CandidateNode.ConfidenceAttribute.Name, candidate.Confidence.ToString("R", m_formatProvider));
        m_writer.WriteEndElement();
      }

      foreach (IRecognitionSegment subSegment in segment.SubSegments)
      {
        Write(subSegment);
      }

      m_writer.WriteEndElement();
    }
    #endregion // Write

    #region Fields
    /// <summary>
    /// Numbers are written in the invariant culture, as in the other 2.0 serializers.
    /// </summary>
    protected IFormatProvider m_formatProvider = CultureInfo.InvariantCulture;
    #endregion // Fields

    #region Internal classes
    internal class XmlTags
    {
      public class SegNode
      {
        public const string Name = "Seg";

        public class FirstStrokeAttribute
        {
          public const string Name = "firstStroke";
        }
        public class FirstPointAttribute
        {
          public const string Name = "firstPoint";
        }
        public class LastStrokeAttribute
        {
          public const string Name = "lastStroke";
        }
        public class LastPointAttribute
        {
          public const string Name = "lastPoint";
        }

        public class CandidateNode
        {
          public const string Name = "Cand";

          public class TextAttribute
          {
            public const string Name = "text";
          }
          public class ConfidenceAttribute
          {
            public const string Name = "confidence";
          }
        }
      }
    }
    #endregion
  }
}
