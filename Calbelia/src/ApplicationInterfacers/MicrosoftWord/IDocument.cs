/*
 * Disposable document handle whose only operation saves it to a path.
 */
using System;

namespace Calbelia.ApplicationInterfacers.MicrosoftWord
{
	public interface IDocument : IDisposable
	{
		void SaveAs(string path);
	}
}
