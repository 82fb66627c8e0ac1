/*
 * Writes a lexicon's words to an XML file in the same shape XmlSerializer gives a List<string>,
 * and reads such a file back into a StringSet. Both methods share the static log and catch every
 * exception raised while doing file or XML work, logging it under the file path instead of
 * throwing. As a result a failed Save is silent, and Load returns null when no file exists, or an
 * empty or partly filled set when reading fails midway.
 */
using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;
using System;
using System.IO;
using System.Text;
using System.Xml;
using Log = Calbelia.Diagnostics.Log.Log;

namespace Calbelia.Lexicons
{
    public class LexiconSerializer
    {
        /// <summary>
        /// Preconditions: lexicon and its Words are non-null and the path is non-empty. A missing
        /// parent directory is created first, and an existing file at the path is overwritten.
        /// </summary>
        public static void Save(ILexicon lexicon, string lexiconPath)
        {
            Require.IsNotNull(lexicon, "lexicon");
            Require.IsNotNull(lexicon.Words, "words");
            Require.IsNotEmpty(lexiconPath, "lexiconPath");
            XmlTextWriter writer = null;
            try
            {
                // Make sure the directory is there
                string directory = Path.GetDirectoryName(lexiconPath);
                if(!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                writer = new XmlTextWriter(lexiconPath, Encoding.UTF8);
                writer.WriteStartDocument();

                // We mimic the XmlSerializer output based on List<String>
                writer.WriteStartElement("ArrayOfString");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                // Words are written in the enumeration order of lexicon.Words, one <string>
                // element each; WriteString escapes characters such as < and &.
                foreach (string word in lexicon.Words)
                {
                    writer.WriteStartElement("string");
                    writer.WriteString(word);
                    writer.WriteEndElement();
                }
                writer.WriteEndDocument();
            }
            catch (Exception e)
            {
                m_log.ErrorId(lexiconPath, e);
            }
            finally
            {
                // Closing flushes the buffered XML to disk; it also runs after a logged error, so
                // a partly written file can remain.
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }

        /// <summary>
        /// Get the StringSet to load.
        /// </summary>
        /// <param name="lexiconPath">The path of the lexicon we want to get.</param>
        /// <returns>The loaded StringSet, or null if there is no file at the path</returns>
        public static StringSet Load(string lexiconPath)
        {
            Require.IsNotEmpty(lexiconPath, "lexiconPath");
            StringSet words = null;
            if (File.Exists(lexiconPath))
            {
                XmlTextReader reader = null;
                try
                {
                    words = new StringSet();
                    reader = new XmlTextReader(lexiconPath);
                    // With no resolver, the reader does not fetch external DTDs or entities the
                    // file refers to.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        // Only nodes named string add a word, and ReadString on the start tag
                        // returns its text content, so a file whose elements have other names
                        // yields an empty set.
                        switch (reader.Name)
                        {
                            case "string":
                                words.Add(reader.ReadString());
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    m_log.ErrorId(lexiconPath, e);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader = null;
                    }
                }
            }
            return words;
        }

        #region Fields

        private static Log m_log = new Log();

        #endregion Fields
    }
}
