/*
 * Pairs a chosen file path with the FileVersion to write. GetFileToSave returns it, and
 * SaveDocumentAs uses both fields.
 */
using System;
using Calbelia.IO;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Summary description for VersionedFilePath.
	/// </summary>
	public class VersionedFilePath
	{
		public string Path;
		public FileVersion Version;

		public VersionedFilePath(string path, FileVersion version)
		{
			this.Path = path;
			this.Version = version;
		}
	}
}
