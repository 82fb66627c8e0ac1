using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;


namespace Calbelia.Pen.Lexicons
{

	/// <summary>
	/// Provides methods for serializing LexiconsConfig objects.
	/// </summary>
	public class LexiconsConfigSerializer
	{


		/// <summary>
		/// Saves the specified LexiconsConfig in the shell configuration file.
		/// </summary>
		/// <param name="lexiconsConfig">A LexiconsConfig.</param>
		/// <exception cref="System.Xml.XmlException">Exception thrown if an error happens while serializing the LexiconsConfig.</exception>
		public static void Save(LexiconsConfig lexiconsConfig)
		{
			// Every failure while writing is logged and swallowed. Callers get no exception and no
			// result.
			Require.IsNotNull(lexiconsConfig, "lexiconsConfig");

			StreamWriter writer = null;
			try
			{
				writer = new StreamWriter(LongFileName);
				m_serializer.Serialize(writer, lexiconsConfig);
			}
			catch (Exception exception)
			{
				m_log.Error(string.Format("Could not save LexiconsConfig to file : '{0}', reason : '{1}'", LongFileName, exception.Message));
			}
			finally
			{
				// The writer is closed even when serialization fails, so the file is not left
				// open.
				if (writer != null)
					writer.Close();
			}
		}

		/// <summary>
		/// Loads a LexiconsConfig from the lexicons configuration file name.
		/// </summary>
		/// <returns>A LexiconsConfig instance.</returns>
		/// <exception cref="System.Xml.XmlException">Exception thrown if an error happens while deserializing the LexiconsConfig.</exception>
		public static LexiconsConfig Load()
		{
			FileStream file = null;
			LexiconsConfig result = null;

			// Null is returned both when the file is missing and when it cannot be opened or
			// parsed.
			if (File.Exists(LongFileName))
			{
				try
				{
					file = new FileStream(LongFileName, FileMode.Open, FileAccess.Read);
					result = (LexiconsConfig)m_serializer.Deserialize(file);
				}
				catch (Exception exception)
				{
					m_log.Error(string.Format("Could not load LexiconsConfig from file : '{0}', reason : '{1}'", LongFileName, exception.Message));
				}
				finally
				{
					if (file != null)
						file.Close();
				}

			}
			return result;
		}
		
		static LexiconsConfigSerializer()
		{
			m_log = new Log();
			// The serializer is built once per process, because constructing an XmlSerializer
			// generates code and is costly to repeat.
			m_serializer = new XmlSerializer(typeof(LexiconsConfig));
		}


		/// <summary>
		/// Protected, so the class is never instantiated directly but can still be derived from.
		/// </summary>
		protected LexiconsConfigSerializer()
		{
		}


		/// <summary>
		/// The lexicons Configuration file name.
		/// </summary>
		public static string LongFileName
		{
			get
			{
				// An empty cache means the path has not been built yet. Once built, later calls
				// reuse it.
				if (m_longFileName.Length <= 0)
				{
					return m_longFileName = LongXmlFileName(ShortFileName);
				}
				else
				{
					return m_longFileName;
				}
			}
		}
	
		/// <summary>
		/// Builds a complete file name string from a short one
		/// adding the default Xml file extension and the system directory
		/// if not specified.
		/// </summary>
		/// <param name="fileName">Short file name (no extension or directory).</param>
		/// <returns>A complete file name, or an empty string in case of error.</returns>
		private static string LongXmlFileName(string fileName)
		{
			if (fileName.Length > 0)
			{
				int index = fileName.LastIndexOf(XmlFileExtension);
				// A name containing ".xml" after its first character is kept as is; otherwise the
				// extension is appended.
				if (index <= 0)
				{
					fileName += XmlFileExtension;
				}
				
				index = fileName.LastIndexOf(Path.DirectorySeparatorChar);
				// With no separator, or with a directory that does not exist, the name is placed
				// under LocalApplicationData. "LexiconsConfig.xml" has no separator, so it becomes
				// LocalApplicationData joined with that name.
				if (index <= 0 ||
					!Directory.Exists(fileName.Substring(0, index + 1)))
				{
					// No directory in the file name.
					// Use the local application data.
					string dir = Configuration.LocalApplicationData;
					string fileNamePath = Path.Combine(dir, fileName);

					index = fileNamePath.LastIndexOf(Path.DirectorySeparatorChar);
					if (index > 0)
					{
						dir = fileNamePath.Substring(0, index + 1);
					}
					// The target directory is created if needed, so the first Save can open the
					// file.
					if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}
					return fileNamePath;
				}
			}
			return fileName;
		}

		private static Log m_log;
		private static XmlSerializer m_serializer;

		private const string ShortFileName = "LexiconsConfig.xml";
		private const string XmlFileExtension = ".xml";
		private static string m_longFileName = string.Empty;
	}
}
