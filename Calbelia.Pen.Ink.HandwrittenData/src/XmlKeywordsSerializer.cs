namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System.Xml;

  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Collections;

  /// <summary>
  /// <code>XmlKeywordsSerializer</code> is an helper class used to read and write XML keywords field content.
  /// </summary>
  internal abstract class XmlKeywordsSerializer
  {
    #region ConstructorInvariant
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlKeywordsSerializer"/> class.
    /// </summary>
    public XmlKeywordsSerializer(XmlTextReader reader)
    {
      m_reader = reader;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlKeywordsSerializer"/> class.
    /// </summary>
    public XmlKeywordsSerializer(XmlTextWriter writer)
    {
      m_writer = writer;
    }
    #endregion // ConstructorInvariant

    #region Methods

    /// <summary>
    /// Reads the keywords from the reader.
    /// </summary>
    public abstract StringSet Read();

    /// <summary>
    /// Write the given value using this serializer.
    /// </summary>
    /// <param name="keywords">The information to write.</param>
    public abstract void Write(StringSet keywords);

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
