using System;
using System.Drawing;

namespace Calbelia.Pen.ShellExtension
{
	partial class CreateAsyncImage
	{
		/// <summary>
		/// Waits until Run has drawn the image and returns a bitmap handle (HBITMAP) the shell
		/// owns, or null when the document could not be drawn.
		/// </summary>
		unsafe public void* GetResult()
		{
			m_evDone.WaitOne();
			if (m_bitmap == null)
			{
				return null;
			}
			return m_bitmap.GetHbitmap().ToPointer();
		}
	}
}
