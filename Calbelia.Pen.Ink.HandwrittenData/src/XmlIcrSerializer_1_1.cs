namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System.Xml;
  using System.Globalization;

  using Calbelia.Diagnostics.DesignByContract;

  /// <summary>
  /// <code>XmlIcrSerializer_1_1</code> is an helper class used to read and write XML ICR results using the 1.1 version of the schema.
  /// </summary>
  internal class XmlIcrSerializer_1_1 : XmlIcrSerializer_1_0
  {
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlIcrSerializer_1_1"/> class.
    /// </summary>
    /// <param name="reader">The reader used to read the results.</param>
    public XmlIcrSerializer_1_1(XmlTextReader reader) : base(reader)
    {
      m_formatProvider = CultureInfo.InvariantCulture;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlIcrSerializer_1_1"/> class.
    /// </summary>
    /// <param name="writer">The writer used to write the results.</param>
    public XmlIcrSerializer_1_1(XmlTextWriter writer) : base(writer)
    {
      m_formatProvider = CultureInfo.InvariantCulture;
    }
    #endregion // Constructors

  }
}
