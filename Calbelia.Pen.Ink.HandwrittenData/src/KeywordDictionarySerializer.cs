/*
 * Keeps the keyword dictionary in an XML file under the local application data folder. Load reads
 * every "string" element's text into a new dictionary. If the file is missing or reading fails, it
 * builds defaults from resources, and CreateDefault saves them straight away. Save writes the
 * whole set back.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	public class KeywordDictionarySerializer
	{
		/// <summary>
		/// Resource names DefaultKeyword0 through DefaultKeyword5 are looked up.
		/// </summary>
		private const int NbOfDefaultKeywords = 6;
		private const string KeywordResourceStringFormat = "DefaultKeyword{0}";

		#region Load + CreateDefault + Save
		public KeywordDictionary Load()
		{
			KeywordDictionary dictionary = null;

			if (File.Exists(LongFileName))
			{
				// an existing file was found : read it
				XmlTextReader xmlreader = null;

				try
				{
					dictionary = new KeywordDictionary();
					xmlreader = new XmlTextReader(LongFileName);
					// Null stops the reader from resolving external resources the file refers to.
					xmlreader.XmlResolver = null;
					while (xmlreader.Read())
					{
						switch (xmlreader.Name)
						{
							case "string":
								dictionary.Add(xmlreader.ReadString());
								break;
						}
					}
					xmlreader.Close();
					xmlreader = null;
				}
				catch (Exception ex)
				{
					Log.ErrorId(LongFileName, ex);
					if (xmlreader != null)
						xmlreader.Close();

					// On failure, keywords already read are dropped, and the file is overwritten
					// with defaults.
					dictionary = CreateDefault();
				}
			}
			else
				// did not exist yet : create a default one
				dictionary = CreateDefault();

			return dictionary;
		}

		private KeywordDictionary CreateDefault()
		{
			KeywordDictionary dictionary = new KeywordDictionary();

			for (int i = 0; i < NbOfDefaultKeywords; ++i)
				dictionary.Add(Resources.Manager.GetString(string.Format(KeywordResourceStringFormat, i)));

			// Saving here lets the next Load find the file.
			Save(dictionary);
			return dictionary;
		}

		public void Save(KeywordDictionary keywords)
		{
			XmlTextWriter xmlwriter = null;
			try
			{
				xmlwriter = new XmlTextWriter(LongFileName, Encoding.UTF8);

				xmlwriter.WriteStartDocument();
				xmlwriter.WriteStartElement("ArrayOfString");
				// The reader ignores these declarations and matches only element names.
				xmlwriter.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
				xmlwriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");

				foreach (string keyword in keywords)
				{
					xmlwriter.WriteStartElement("string");
					xmlwriter.WriteString(keyword);
					xmlwriter.WriteEndElement();
				}

				xmlwriter.WriteEndDocument();
			}
			catch (Exception ex)
			{
				// Write errors are only logged, so callers cannot tell that the file may be
				// partial or missing.
				Log.ErrorId(LongFileName, ex);
			}
			finally
			{
				if (xmlwriter != null)
					xmlwriter.Close();
			}
		}
		#endregion

		#region Conventions
		private const string ShortFileName = "Keywords.xml";

		/// <summary>
		/// Each read creates the folder if it is absent.
		/// </summary>
		public static string LongFileName
		{
			get
			{
				string folder = Configuration.LocalApplicationData;

				if (!Directory.Exists(folder))
					Directory.CreateDirectory(folder);

				return Path.Combine(folder, ShortFileName);
			}
		}
		#endregion

		#region Log helpers
		protected static Diagnostics.Log.Log Log
		{
			get
			{
				// Created on first use and reused afterwards.
				if (null == m_log)
					return m_log = new Diagnostics.Log.Log();

				return m_log;
			}
		}

		protected static Diagnostics.Log.Log m_log = null;
		#endregion
	}
}
