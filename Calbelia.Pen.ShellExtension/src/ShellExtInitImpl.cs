/*
 * Shell extension initializer that holds a native drop handle in m_hDrop and exposes it to derived
 * classes through the protected HandleDrop pointer.
 */
using System.Drawing;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.PlugIns.Utilities;

namespace Calbelia.Pen.ShellExtension
{
	public partial class ShellExtInitImpl : gcIShellExtInit
	{
		unsafe private void * m_hDrop;

		public ShellExtInitImpl() : base()
		{

		}

		unsafe protected void* HandleDrop
		{
			get { return m_hDrop; }
		}
	}


}
