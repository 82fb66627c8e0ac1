using System;
using System.IO;
using System.Xml.Serialization;

using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Reads the background catalogue (BackgroundReference.xml under the product directory);
	/// without a readable file, the built-in catalogue.
	/// </summary>
	public class BackgroundReferenceSerializer
	{
		static protected Log t = new Log();

		public BackgroundReferences Load()
		{
			try
			{
				string path = Path.Combine(Configuration.ProductDir, Editor.Constants.BackgroundReferenceFileName);
				if (File.Exists(path))
				{
					using (FileStream stream = File.OpenRead(path))
					{
						return (BackgroundReferences)new XmlSerializer(typeof(BackgroundReferences)).Deserialize(stream);
					}
				}
			}
			catch (Exception exception)
			{
				t.Warning(exception);
			}
			return BackgroundReferences.GetDefault();
		}
	}
}
