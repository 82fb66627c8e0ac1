using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.PageEditor
{
  /// <summary>
  /// Finds and caches the background image of a page.
  /// </summary>
  public class BackgroundManager
  {
    #region Methods

	public enum ImageTypes
	{
		LSS,
		Ink,
		Validation
	}

    private BackgroundManager()
    {
      m_backgroundRef = new BackgroundReferenceSerializer().Load();
    }

    /// <summary>
    /// A single instance, created under m_mutex, so the background references load once, on first
    /// use.
    /// </summary>
    private static BackgroundManager GetBackgroundManager()
    {
      lock(m_mutex)
      {
        if(m_bm == null)
        {
            m_bm = new BackgroundManager();
        }
      }
      return m_bm;
    }

    public static Image GetBackGroundImage(IPage page)
    {
		return GetBackGroundImage(page, ImageTypes.LSS);
    }

	/// <summary>
	/// Ink and Validation first try their own custom attribute. LSS, or a missing attribute, falls
	/// back to the page address. The calbelia_background_image attribute is tried last.
	/// </summary>
	public static Image GetBackGroundImage(IPage page, ImageTypes imageType)
	{
		Image  image = null;
		string imageFileName = String.Empty;

		//Check if this is an ink image
		if (imageType == ImageTypes.Ink && page.CustomAttributes.Contains("ink_bg_img"))
			imageFileName = page.CustomAttributes["ink_bg_img"];

		//Check if this is a validation image
		if (imageType == ImageTypes.Validation && page.CustomAttributes.Contains("validation_bg_img"))
			imageFileName = page.CustomAttributes["validation_bg_img"];

		//if this is an LSS image or we haven't found an ink or validation image yet
		if (imageType == ImageTypes.LSS || imageFileName == String.Empty) 
		{
		    //get page address
			string address = page.Address;
			string[] addressStrings = address != null ? address.Split('.') : new string[0];
			if (addressStrings.Length != 4) 
			{
				return null;
			}

			//get pageAddress
			string pageAddress = addressStrings[0] + "." + addressStrings[1] + "." + addressStrings[2];

			//get imageFileName
			int pagenum = Convert.ToInt32(addressStrings[3]);
			// The first matching book that gives a non-empty file name wins. A matching book with
			// no range for the page lets the search go on.
			foreach (Book b in GetBackgroundManager().m_backgroundRef.Books) 
			{
				if (b.Address.CompareTo(pageAddress)==0) 
				{
					imageFileName = b.GetImageFileName(pagenum);
					if (imageFileName != String.Empty) 
						break;
				}
			}
		}

		//could not find image thru page address. Maybe this is a custom page, so check CustomAttributes.
		if(imageFileName == String.Empty)
		{
			if (page.CustomAttributes.Contains("calbelia_background_image"))
			{
				imageFileName = page.CustomAttributes["calbelia_background_image"];
			}
		}

        if (imageFileName != String.Empty)
      	{
		  // Plain string concatenation, so ProductDir must already end with a separator.
		  imageFileName = Configuration.ProductDir + imageFileName;

          // Check image cache 
          int index = 0;
          // The cache compares full paths without regard to case. A hit returns the same Image
          // object to every caller.
          lock (m_mutex)
          {
            foreach (string fn in m_imageFileNameList)
            {
              if (string.Compare(fn, imageFileName, true) == 0)
              {
                return (Image) m_imageList[index];
              }

              index ++;
            }
          

            // Load errors are swallowed and not cached. The file is tried again on the next call,
            // and this call returns null.
            if (System.IO.File.Exists(imageFileName))
		    {                              
			  try
			  {
                  image = Image.FromFile(imageFileName, true);
                  m_imageFileNameList.Add(imageFileName);
                  m_imageList.Add(image);
			  }
			  catch{}
		    }
          }
		}
		return image;
	}
    #endregion

    #region Member
    static BackgroundManager m_bm = null;

    private BackgroundReferences m_backgroundRef = null;
    private static ArrayList m_imageFileNameList = new ArrayList();
    private static ArrayList m_imageList = new ArrayList();

    private static object m_mutex = new object();
    #endregion

    #region Properties
    public BackgroundReferences BackgroundReferences
    {
      get { return BackgroundManager.GetBackgroundManager().m_backgroundRef; }
    }
    #endregion
  }
}
