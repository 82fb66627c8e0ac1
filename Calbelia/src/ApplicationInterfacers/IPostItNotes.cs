/*
 * Wrapper contract reporting installation, version and vector-format support, and creating notes
 * from images, text or argument arrays.
 */
using System;
using System.Drawing.Imaging;
using Calbelia.IO;

namespace Calbelia.ApplicationInterfacers
{
	public interface IPostItNotes : IApplicationWrapper
	{
		bool IsInstalled
		{
			get;
		}

		FileVersion Version
		{
			get;
		}

		bool SupportsVectorialFormat
		{
			get;
		}

		void CreateNoteFromImageFile(string filePath, ImageFormat format);

		void CreateTextNote(string text);

		void MakeNote(object[] args);
	}
}
