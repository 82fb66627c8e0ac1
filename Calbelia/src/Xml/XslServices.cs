using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Calbelia.Xml
{
	/// <summary>Provides a set of services to facilitate the transformation of XML documents using style sheets.</summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public static class XslServices
	{
		/// <summary>Applies a stylesheet to an XML document and stores the result in a file.</summary>
		public static void ApplyXsl(string inputPath, Stream xslStream, XsltArgumentList xslArgs, string outputPath)
		{
			// The stream is rewound so one stylesheet stream can be applied more than once; it
			// must be seekable.
			xslStream.Position = 0;
			// A null resolver keeps external entities and DTDs from being fetched while reading.
			XmlReader xmlReader = new XmlTextReader(inputPath) { XmlResolver = null };
			XmlReader xslReader = new XmlTextReader(xslStream) { XmlResolver = null };
			XslCompiledTransform xslTransform = new XslCompiledTransform();
			xslTransform.Load(xslReader);

			// FileMode.Create overwrites any existing output file.
			FileStream fileStream = new FileStream(outputPath, FileMode.Create);
			StreamWriter textWriter = new StreamWriter(fileStream, Encoding.UTF8);
			xslTransform.Transform(xmlReader, null, textWriter);
			// Closing the writer flushes the UTF-8 output and closes the file stream.
			textWriter.Close();
			xmlReader.Close();
		}
	}
}
