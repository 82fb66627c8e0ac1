/*
 * Document application wrapper reporting its major version, toggling visibility, creating
 * documents, inserting text, pictures and page breaks, and quitting.
 */
using System;

namespace Calbelia.ApplicationInterfacers.MicrosoftWord
{
	public interface IApplication : IDisposable, IApplicationWrapper
	{
		int MajorVersion
		{
			get;
		}
		bool Visible
		{
			get;
			set;
		}
		IDocument	CreateDocument();
		void AddPicture(string path);
		void InsertAfter(string text);
		void SetRange(int startIndex, int length);
		void InsertPageBreak();
		void Quit();
	}
}
