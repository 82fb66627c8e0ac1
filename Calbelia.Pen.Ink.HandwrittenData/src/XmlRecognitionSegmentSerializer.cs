namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System.Xml;

  using Calbelia.Pen.Ink.Sdk;
  using Calbelia.Drawing.Geometry;
  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Collections;

  /// <summary>
  /// <code>XmlRecognitionSegmentSerializer</code> is an helper abstract class used to read and write XML recognition segments.
  /// </summary>
  internal abstract class XmlRecognitionSegmentSerializer
  {
    #region ConstructorInvariant
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentSerializer"/> class.
    /// </summary>
    public XmlRecognitionSegmentSerializer(XmlTextReader reader)
    {
      m_reader = reader;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentSerializer"/> class.
    /// </summary>
    public XmlRecognitionSegmentSerializer(XmlTextWriter writer)
    {
      m_writer = writer;
    }
    #endregion // ConstructorInvariant

    #region Methods

    /// <summary>
    /// Reads from the reader and stores results into the given segment.
    /// </summary>
    /// <param name="segment">The segment receiving the information.</param>
    public abstract void Read(IRecognitionSegment segment);

    /// <summary>
    /// Write the given information using this serializer.
    /// </summary>
    /// <param name="segment">The segment to write.</param>
    public abstract void Write(IRecognitionSegment segment);

    #endregion // Methods

    #region Fields
    /// <summary>
    /// The reader that will be used to read the information.
    /// </summary>
    protected XmlTextReader m_reader = null;
    /// <summary>
    /// The writer that will be used to write the information.
    /// </summary>
    protected XmlTextWriter m_writer = null;
    #endregion // Fields
  }
}
