/*
 * Stores a case-insensitive keyword set as an XML file in the local application data folder, and
 * reads it back. Load reads every "string" element into a new KeywordDictionary. If the file is
 * missing or reading fails, it builds six keywords from resource strings and saves them at once,
 * so the next Load finds a file. Failures are logged through a lazily created logger and never
 * thrown to the caller.
 */
using System;

namespace Calbelia.Pen.Lexicons
{
	/// <summary>
	/// Provides facilities to store keywords and user definitions in a XML file
	/// </summary>
	public class LexiconDictionarySerializer
	{
		#region Member Variables
		const int NbOfDefaultKeywords = 6;
		const string KeywordResourceStringFormat = "DefaultKeyword{0}";
		const string ShortFileName = "Keywords.xml";
		const string XmlFileExtension = ".xml";

		/// <summary>
		/// Logs error and/or warnings
		/// </summary>
		protected static Calbelia.Diagnostics.Log.Log m_log = null;

		/// <summary>
		/// Full path of the keyword file
		/// </summary>
		public static string LongFileName { get { return LongXmlFileName(ShortFileName); } }

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
    public LexiconDictionarySerializer()
		{
		}

		#endregion

		/// <summary>
		/// Checks if provided file name has an "xml" extension and if there is a path. If not, adds an extension and a path.
		/// </summary>
		/// <param name="fileName">The file name to be validated</param>
		/// <returns>Completed file name</returns>
		private static string LongXmlFileName(string fileName)
		{
			// An empty name is returned unchanged, with no extension or folder added.
			if (fileName.Length > 0)
			{
				//Attach xml extension is there is none attached
				int index = fileName.LastIndexOf(XmlFileExtension);
				// LastIndexOf finds ".xml" anywhere in the name, not only at the end. A match at
				// index 0 counts as no extension. Example: "Keywords" becomes "Keywords.xml".
				if (index <= 0)
				{
					fileName += XmlFileExtension;
				}
				//Check if directory is in file name
				index = fileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				// A name with no separator after its first character is placed in the local
				// application data folder, which is created if absent.
				if (index <= 0)
				{
					string path = Configuration.LocalApplicationData;
					if (!System.IO.Directory.Exists(path))
					{
						System.IO.Directory.CreateDirectory(path);
					}
					return System.IO.Path.Combine(path, fileName);
				}
			}
			return fileName;
		}

		/// <summary>
		/// Accesses logger
		/// </summary>
		protected static Calbelia.Diagnostics.Log.Log Log { get { if (null == m_log) return m_log = new Calbelia.Diagnostics.Log.Log(); else return m_log; } }

		#region Main methods

		/// <summary>
		/// Loads keyword dictionary from disk
		/// </summary>
		/// <returns>Loaded keyword dictionary</returns>
		public KeywordDictionary Load()
		{
			KeywordDictionary res = null;
			if (System.IO.File.Exists(LongFileName))
			{
				System.Xml.XmlTextReader xmlTextReader = null;
				try
				{
					res = new KeywordDictionary();
					xmlTextReader = new System.Xml.XmlTextReader(LongFileName);
					// With a null resolver, external DTDs and entities named in the file are not
					// fetched.
					xmlTextReader.XmlResolver = null;

					while (xmlTextReader.Read())
					{
						// Only element names are checked, so "string" elements at any depth are
						// read and the root name is ignored.
						switch (xmlTextReader.Name)
						{
							case "string":
								res.Add(xmlTextReader.ReadString());
								break;
						}
					}

					xmlTextReader.Close();
					xmlTextReader = null;
				}
				catch (Exception e)
				{
					// A partly read list is dropped, and the defaults then overwrite the file.
					Log.ErrorId(LongFileName, e);
					if (null != xmlTextReader)
						xmlTextReader.Close();

					res = CreateDefault();
				}
			}
			else
			{
				res = CreateDefault();
			}

			return res;
		}

		/// <summary>
		/// Creates the default keyword dictionary
		/// </summary>
		private KeywordDictionary CreateDefault()
		{
			KeywordDictionary defaultKeywordList = new KeywordDictionary();
			for (int i = 0; i < NbOfDefaultKeywords; ++i)
			{
				// Reads resource keys DefaultKeyword0 through DefaultKeyword5.
				defaultKeywordList.Add(Resources.Manager.GetString(string.Format(KeywordResourceStringFormat, i)));
			}
			Save(defaultKeywordList);

			return defaultKeywordList;
		}

		/// <summary>
		/// Save keyword dictionary
		/// </summary>
		/// <param name="keywords">The keyword dictionary to be saved</param>
		public void Save(KeywordDictionary keywords)
		{
			System.Xml.XmlTextWriter xmlTextWriter = null;
			try
			{
				xmlTextWriter = new System.Xml.XmlTextWriter(LongFileName, System.Text.Encoding.UTF8);
				xmlTextWriter.WriteStartDocument();
				// Writes an ArrayOfString root with xsd and xsi namespace declarations, then one
				// "string" element per keyword. Load reads these elements back.
				xmlTextWriter.WriteStartElement("ArrayOfString");
				xmlTextWriter.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
				xmlTextWriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
				foreach (string item in keywords)
				{
					xmlTextWriter.WriteStartElement("string");
					xmlTextWriter.WriteString(item);
					xmlTextWriter.WriteEndElement();
				}
				xmlTextWriter.WriteEndDocument();
			}
			catch (Exception e)
			{
				// A failed save is only logged, so callers cannot tell that it failed.
				Log.ErrorId(LongFileName, e);
			}
			finally
			{
				// The writer is closed even after an error, which releases the file.
				if (xmlTextWriter != null)
					xmlTextWriter.Close();
			}

		}
		#endregion
	}	// end class
}	// end namespace
