namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.Globalization;
  using System.Xml;

  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Collections;

  /// <summary>
  /// Description résumée de XmlKeywordsSerializer_2_0.
  /// </summary>
  internal class XmlKeywordsSerializer_2_0 : XmlKeywordsSerializer
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlKeywordsSerializer_2_0"/> class.
    /// </summary>
    /// <param name="reader">The reader used to read the keywords.</param>
    public XmlKeywordsSerializer_2_0(XmlTextReader reader) : base(reader)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlKeywordsSerializer_2_0"/> class.
    /// </summary>
    /// <param name="writer">The writer used to write the keywords.</param>
    public XmlKeywordsSerializer_2_0(XmlTextWriter writer) : base(writer)
    {
    }
    #endregion // Constructor

    #region Read
    /// <summary>
    /// Reads the keywords from the reader.
    /// </summary>
    public override StringSet Read()
    {
      // Assertions
      Require.IsTrue(m_reader != null);
      Require.AreEqual(XmlTags.KeywordsNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      // Ensemble des mots clés 
      StringSet keywords = new StringSet();

      // Variables internes
      bool read = true;

      // A self-closing Keywords element yields an empty set.
      if (!m_reader.IsEmptyElement)
      {
        while (read && m_reader.Read())
        {
          switch (m_reader.Name)
          {
            case XmlTags.KeywordsNode.KeywordNode.Name: 
              // Only start tags add a keyword; end tags of the same name are ignored.
              if (m_reader.NodeType == XmlNodeType.Element)
              {
                // Keywords are collected in a StringSet.
                keywords.Add(this.ReadKeywordNode());
              }
              break;
            case XmlTags.KeywordsNode.Name:
              if (m_reader.NodeType == XmlNodeType.EndElement)
              {
                read = false;
              }
              break;
          }
        }
      }

      return keywords;
    }

    /// <summary>
    /// Lit le node du mot clef
    /// </summary>
    /// <returns>La valeur du mot clef.</returns>
    protected virtual string ReadKeywordNode()
    {
      string val = string.Empty;
      Require.AreEqual(XmlTags.KeywordsNode.KeywordNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      // A Keyword element without a value attribute yields an empty string.
      if ( m_reader.MoveToAttribute(XmlTags.KeywordsNode.KeywordNode.ValueAttribute.Name) )
      {
        val = m_reader.Value;
      }
      return val;
    }
    #endregion // Read

    #region Write
    /// <summary>
    /// Write the "Keywords" list node.
    /// </summary>
    /// <param name="keywords">The list of keywords to save into the file.</param>
    public override void Write(StringSet keywords)
    {
      m_writer.WriteStartElement(XmlTags.KeywordsNode.Name);

      // An empty set writes an empty Keywords element, which reads back as an empty set.
      foreach ( string keyword in keywords )
      {
        WriteKeywordNode (keyword);
      }

      m_writer.WriteEndElement();     
    }
	
    /// <summary>
    /// Write the "Keyword" node.
    /// </summary>
    /// <param name="keyword">The keyword to save into the file.</param>
    protected virtual void WriteKeywordNode (string keyword)
    {
      m_writer.WriteStartElement(XmlTags.KeywordsNode.KeywordNode.Name);
      m_writer.WriteAttributeString(XmlTags.KeywordsNode.KeywordNode.ValueAttribute.Name, keyword);
      m_writer.WriteEndElement();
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
      #region Keywords
      public class KeywordsNode
      {
        public const string Name = "Keywords";

        #region Keyword
        public class KeywordNode
        {
          public const string Name = "Keyword";

          #region Value attribute
          public class ValueAttribute
          {
            public const string Name = "value";
          }
          #endregion // Value attribute
        }
        #endregion // Keyword

      }
      #endregion // Keywords
    }

    #endregion
  }
}
