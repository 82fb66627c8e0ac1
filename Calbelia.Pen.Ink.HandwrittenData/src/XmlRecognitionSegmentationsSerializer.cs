namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System.Xml;

  using Calbelia.Pen.Ink.Sdk;
  using Calbelia.Drawing.Geometry;
  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Collections;

  /// <summary>
  /// <code>XmlRecognitionSegmentationsSerializer</code> is an helper abstract class used to read and write XML recoginition segmentationss.
  /// </summary>
  internal abstract class XmlRecognitionSegmentationsSerializer
  {
    #region ConstructorInvariant
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentationsSerializer"/> class.
    /// </summary>
    public XmlRecognitionSegmentationsSerializer(XmlTextReader reader)
    {
      m_reader = reader;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlRecognitionSegmentationsSerializer"/> class.
    /// </summary>
    public XmlRecognitionSegmentationsSerializer(XmlTextWriter writer)
    {
      m_writer = writer;
    }
    #endregion // ConstructorInvariant

    #region Methods

    /// <summary>
    /// Reads from the reader and stores results into the given page.
    /// </summary>
    /// <param name="page">The page receiving the information.</param>
    public abstract void Read(IPage page);

    /// <summary>
    /// Write the given information using this serializer.
    /// </summary>
    /// <param name="page">The page holding the information to write.</param>
    public abstract void Write(IPage page);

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
