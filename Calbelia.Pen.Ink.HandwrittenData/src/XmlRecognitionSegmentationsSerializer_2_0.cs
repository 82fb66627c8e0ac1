namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.Globalization;
  using System.Xml;

  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Collections;

  /// <summary>
  /// Description résumée de XmlRecognitionSegmentationsSerializer_2_0.
  /// </summary>
  internal class XmlRecognitionSegmentationsSerializer_2_0 : XmlRecognitionSegmentationsSerializer
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentationsSerializer_2_0"/> class.
    /// </summary>
    /// <param name="reader">The reader used to read the segmentations.</param>
    public XmlRecognitionSegmentationsSerializer_2_0(XmlTextReader reader) : base(reader)
    {
      m_formatProvider = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentationsSerializer_2_0"/> class.
    /// </summary>
    /// <param name="writer">The writer used to write the segmentations.</param>
    public XmlRecognitionSegmentationsSerializer_2_0(XmlTextWriter writer) : base(writer)
    {
      m_formatProvider = CultureInfo.InvariantCulture;
    }
    #endregion // Constructor

    #region Read
    /// <summary>
    /// Reads from the reader and stores results into the given page.
    /// </summary>
    /// <param name="page">The page receiving the information.</param>
    public override void Read(IPage page)
    {
      // Assertions
      Require.IsTrue(m_reader != null);
      Require.AreEqual(XmlTags.RecognitionSegmentationsNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      // Variables internes
      bool read = true;
      // Holds the area name of the most recent RecoSegmentation element; a Seg element is applied
      // to that area.
      string areaName = string.Empty;

      if (!m_reader.IsEmptyElement)
      {
        while (read && m_reader.Read())
        {
          switch (m_reader.Name)
          {
            case XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.Name: 
              // Only the opening tag carries the areaName attribute; without it the previous area
              // name is kept.
              if (m_reader.NodeType == XmlNodeType.Element && m_reader.MoveToAttribute(XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.AreaNameAttribute.Name))
              {
                areaName = m_reader.Value;
              }
              break;
            // Each Seg element is read into the Segment of the current area; its own reader
            // consumes the reader up to the end of that element.
            case "Seg": 
              IArea area = page.Areas[areaName];
              XmlRecognitionSegmentSerializer readSegment = this.CreateRecognitionSegmentReader();
              readSegment.Read(area.Segment);

              break;
            case XmlTags.RecognitionSegmentationsNode.Name:
              if (m_reader.NodeType == XmlNodeType.EndElement)
              {
                read = false;
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Create a segment node reader.
    /// </summary>
    /// <returns>The segment reader.</returns>
    protected virtual XmlRecognitionSegmentSerializer CreateRecognitionSegmentReader ()
    {
      return new XmlRecognitionSegmentSerializer_2_0(this.m_reader);
    }


    #endregion // Read

    #region Write
    /// <summary>
    /// Write the "RecognitionSegmentations" list node.
    /// </summary>
    /// <param name="page">The page whose recognition segmentations are saved into the file.</param>
    public override void Write (IPage page)
    {
      m_writer.WriteStartElement(XmlTags.RecognitionSegmentationsNode.Name);

      foreach ( IArea area in page.Areas )
      {
        // Areas whose segment has neither sub-segments nor candidates are skipped, so no empty
        // RecoSegmentation elements are written.
        if ( area.Segment.SubSegments.Count > 0 || area.Segment.Candidates.Count > 0 )
        {
          m_writer.WriteStartElement(XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.Name);
          // The area name is written as an attribute so that Read can route the segment back to
          // the same area.
          m_writer.WriteAttributeString(XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.AreaNameAttribute.Name, area.Name);
        
          XmlRecognitionSegmentSerializer segmentWrite = this.CreateRecognitionSegmentWriter();
          segmentWrite.Write(area.Segment);

          m_writer.WriteEndElement();
        }

      }

      m_writer.WriteEndElement();     
    }

    /// <summary>
    /// Create a segment node writer.
    /// </summary>
    /// <returns>The segment writer.</returns>
    protected virtual XmlRecognitionSegmentSerializer CreateRecognitionSegmentWriter ()
    {
      return new XmlRecognitionSegmentSerializer_2_0(this.m_writer);
    }

    #endregion // Write

    #region Fields
    /// <summary>
    /// The format provider used by this serializer.
    /// </summary>
    protected IFormatProvider m_formatProvider = CultureInfo.InvariantCulture;
    #endregion // Fields

    #region Internal classes

    internal class XmlTags
    {
      #region RecognitionSegmentations
      public class RecognitionSegmentationsNode
      {
        public const string Name = "RecoSegmentations";

        #region RecognitionSegmentation
        public class RecognitionSegmentationNode
        {
          public const string Name = "RecoSegmentation";

          #region AreaName attribute
          public class AreaNameAttribute
          {
            public const string Name = "areaName";
          }
          #endregion // AreaName attribute

        }
        #endregion // RecognitionSegmentation
      }
      #endregion // RecognitionSegmentations
    }

    #endregion
  }
}
