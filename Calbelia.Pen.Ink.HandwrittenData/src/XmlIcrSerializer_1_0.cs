namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.Xml;
  using System.Globalization;

  using Calbelia.Diagnostics.DesignByContract;


  /// <summary>
  /// <code>XmlIcrSerializer_1_0</code> is an helper class used to read and write XML ICR results using the 1.0 version of the schema.
  /// </summary>
  internal class XmlIcrSerializer_1_0 : XmlIcrSerializer
  {
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlIcrSerializer_1_0"/> class.
    /// </summary>
    /// <param name="reader">The reader used to read the results.</param>
    public XmlIcrSerializer_1_0(XmlTextReader reader) : base(reader)
    {
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlIcrSerializer_1_0"/> class.
    /// </summary>
    /// <param name="writer">The writer used to write the results.</param>
    public XmlIcrSerializer_1_0(XmlTextWriter writer) : base(writer)
    {
    }
    #endregion // Constructors

    #region Reading methods

    /// <summary>
    /// Reads from the reader and stores results into the given page.
    /// </summary>
    /// <param name="page">The page receiving the information.</param>
    public override void Read(IPage page)
    {
      // Assertions
      Require.IsTrue(m_reader != null);
      // The reader must be positioned on the Icr start tag when called.
      Require.AreEqual(XmlTags.IcrNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      // Variables internes
      bool read = true;

      if (!m_reader.IsEmptyElement)
      {
        while (read && m_reader.Read())
        {
          switch (m_reader.Name)
          {
            case XmlTags.IcrNode.FieldsNode.Name : 
              if (m_reader.NodeType == XmlNodeType.Element)
              {
                this.ReadFieldsNode(page);
              }
              break;
            case XmlTags.IcrNode.Name :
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
    /// Reads the "Fields" node.
    /// </summary>
    /// <param name="page">The infos to be read and set</param>
    protected void ReadFieldsNode(IPage page)
    {
      // Assertions
      Require.AreEqual(XmlTags.IcrNode.FieldsNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      string fieldName;
      string text;

      // Variables internes
      bool read = true;

      if (!m_reader.IsEmptyElement)
      {
        while (read && m_reader.Read())
        {
          switch (m_reader.Name)
          {
            case XmlTags.IcrNode.FieldsNode.FieldNode.Name :
              if (m_reader.NodeType == XmlNodeType.Element)
              {
                ReadIcrFieldNode(out fieldName, out text);
                // Each result is stored in the custom attribute of the area named in the file;
                // this same key is what Write looks for.
                page.Areas[fieldName].CustomAttributes.Add("calbelia_recognition_result", text);
              }

              break;
            case XmlTags.IcrNode.FieldsNode.Name :
              read = false;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Reads each field node.
    /// </summary>
    /// <param name="fieldName">out parameter ( name of the field</param>
    /// <param name="text">out parameter ( name of the result of the fieldname (string)</param>
    protected virtual void ReadIcrFieldNode(out string fieldName, out string text)
    {
      // Assertions
      Require.AreEqual(XmlTags.IcrNode.FieldsNode.FieldNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      fieldName = string.Empty;
      text = string.Empty;
      
      // A Field element without a name attribute is left unread; both outputs stay empty.
      if (m_reader.MoveToAttribute(XmlTags.IcrNode.FieldsNode.FieldNode.NameAttribute.Name))
      {
        fieldName = m_reader.Value;
        text = string.Empty;
        m_reader.MoveToElement();

        // Variables internes
        bool read = true;

        // The reader is back on the element, so an empty Field element is not read past.
        if (!m_reader.IsEmptyElement)
        {
          while (read && m_reader.Read())
          {
            switch (m_reader.Name)
            {
              case XmlTags.IcrNode.FieldsNode.FieldNode.TextNode.Name :
                text = m_reader.ReadString();
                break;
              case XmlTags.IcrNode.FieldsNode.FieldNode.Name :
                read = false;
                break;
            }
          }
        }
      }
    }
    #endregion // Reading methods

    #region Writing methods

    /// <summary>
    /// Write the given information using this serializer.
    /// </summary>
    /// <param name="page">The page holding the information to write.</param>
    public override void Write(IPage page)
    {
      // Assertions
      Require.IsTrue(m_writer != null);

      m_writer.WriteStartElement(XmlTags.IcrNode.Name);

      m_writer.WriteStartElement(XmlTags.IcrNode.FieldsNode.Name);

      foreach ( IArea area in page.Areas )
      {
        // Only areas that carry a recognition result are written, so areas without one produce no
        // Field element.
        if (area.CustomAttributes.Contains("calbelia_recognition_result"))
        {
          WriteIcrFieldNode(area.Name, area.CustomAttributes["calbelia_recognition_result"]);
        }
      }

      m_writer.WriteEndElement();

      m_writer.WriteEndElement();
    }

    /// <summary>
    /// Write each field.
    /// </summary>
    /// <param name="fieldName">The name of the field.</param>
    /// <param name="text">The recognition result of the field.</param>
    protected virtual void WriteIcrFieldNode(string fieldName, string text)
    {
      m_writer.WriteStartElement(XmlTags.IcrNode.FieldsNode.FieldNode.Name);

      m_writer.WriteAttributeString(XmlTags.IcrNode.FieldsNode.FieldNode.NameAttribute.Name, fieldName);

      m_writer.WriteStartElement(XmlTags.IcrNode.FieldsNode.FieldNode.TextNode.Name);
      m_writer.WriteString(text);
      m_writer.WriteEndElement();

      m_writer.WriteEndElement();
    }
    #endregion // Writing methods

    #region Fields
    /// <summary>
    /// The format provider used by this serializer.
    /// </summary>
    protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);
    #endregion // Fields

    #region Internal classes

    internal class XmlTags
    {
      #region Icr
      public class IcrNode
      {
        public const string Name = "Icr";

        #region Fields
        public class FieldsNode
        {
          public const string Name = "Fields";

          #region Field
          public class FieldNode
          {
            public const string Name = "Field";

            #region Name attribute
            public class NameAttribute
            {
              public const string Name = "name";
            }
            #endregion // Name attribute

            #region Text
            public class TextNode
            {
              public const string Name = "Text";
            }
            #endregion // Text
          }
          #endregion // Field
        }
        #endregion // Fields
      }
      #endregion // Icr
    }
    #endregion

  }
}
