/*
 * Describes, as XML-serializable classes, which background image file belongs to each page of a
 * book. A Book holds PageRange entries, each covering page numbers Low to High and listing
 * BackgroundFile entries. Book.GetImageFileName picks the first range that contains the page and
 * cycles through that range's files. The array properties copy their ArrayList fields into typed
 * arrays for XmlSerializer, and their setters copy the incoming array into a fresh ArrayList.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;


namespace Calbelia.Pen.PageEditor
{
  /// <summary>
  /// Book
  /// </summary>
  public class Book
  {
    //Member
    string    m_address;
    string    m_name;
    ArrayList m_pageRanges;

    #region Constructors
    public Book() : this(String.Empty, String.Empty)
    {
    }

    public Book( string address, string name)
    {
      m_address = address;
      m_name = name;
      m_pageRanges = new ArrayList(2);
    }
    #endregion
    
    #region Properties
    [XmlAttribute("address")]
    public string Address
    {
      get { return m_address;  }
      set { m_address = value; }
    }

    [XmlAttribute("name")]
    public string Name
    {
      get { return m_name ; }
      set { m_name = value; } 
    }

    /// <summary>
    /// Each get builds a new array from the list, so replacing an element of the returned array
    /// does not change the Book; the setter replaces the whole list.
    /// </summary>
    [XmlArray]
    [XmlArrayItem(ElementName = "PageRange", IsNullable=true, Type=typeof(PageRange))]
    public PageRange[] PageRanges
    { 
      get { return (PageRange[])m_pageRanges.ToArray(typeof(PageRange)); }
      set	{ m_pageRanges = new ArrayList(value); }
    }
     
    #endregion

    //Methods
    public string GetImageFileName(int pageNumber)
    {  
      // Returns an empty string when no range contains pageNumber. Ranges are checked in stored
      // order with inclusive bounds, so when ranges overlap the earlier one wins.
      string imageFileName = String.Empty;

      foreach (PageRange range in PageRanges)
      {
        if (pageNumber >= range.Low && pageNumber <= range.High)
        {
          // Files repeat within a range: with Low 10 and three files, page 14 gives (14 - 10) % 3
          // = 1, the second file, and page 13 gives 0, the first again. The file's own PageNumber
          // is not consulted.
          imageFileName = range.BackgroundFiles[(pageNumber - range.Low) % range.BackgroundFiles.Length].FileName;
          break;
        }
      }
      return imageFileName;
    }
  }
  

  /// <summary>
  /// PageRange
  /// </summary>
  public class PageRange
  {
    //Member
    int      m_low;
    int      m_high;
    ArrayList m_backgroundFile;

    #region Constructors
    public PageRange() : this(0, 0)
    {
    }

    public PageRange(int low, int high)
    {
      m_low = low;
      m_high = high;
      m_backgroundFile = new ArrayList(3);
    }
    #endregion
    
    #region Properties
    [XmlAttribute("low")]
    public int Low
    {
      get	{ return m_low;  }
      set	{ m_low = value; }
    }

    [XmlAttribute("high")]
    public int High
    {
      get { return m_high; }
      set { m_high = value;}
    }

    [XmlArray]
    [XmlArrayItem(ElementName = "BackgroundFile", IsNullable= true, Type=typeof(BackgroundFile))]
    public BackgroundFile[] BackgroundFiles
    {
      get { return (BackgroundFile[])m_backgroundFile.ToArray(typeof(BackgroundFile)); }
      set 
      {
         m_backgroundFile = new ArrayList(value);
      }
    }

    #endregion
    
    //Methods
    public void Add(BackgroundFile b)
    {
      m_backgroundFile.Add(b);
    }

    public enum SideType
    {
      NoSide,
      Left,
      Right
    }
  }

  
  /// <summary>
  /// BackgroundFile
  /// </summary>
  public class BackgroundFile
  {
    //Members
    int    m_pageNumber ;
    string m_fileName;

    #region Constructors
    public BackgroundFile() : this(0, String.Empty)
    {
    }

    public BackgroundFile(int pageNumber, string fileName)
    {
      m_pageNumber = pageNumber;
      m_fileName = fileName;
    }
    #endregion

    #region Properties
    [XmlAttribute("pageNumber")]
    public int PageNumber
    {
      get{ return m_pageNumber; }
      set{ m_pageNumber = value;}
    }

    [XmlElement("FileName")]
    public string FileName
    {
      get{ return m_fileName;}
      set{ m_fileName = value;}
    }
    #endregion

    #region Public Methods
    public override string ToString()
    {
      return m_fileName;
    }
    #endregion
  }
}
