/*
 * Disposable dictionary with a path and a name, where Language takes an enumerable of languages.
 */
using System;
using System.Collections;

namespace Calbelia.ApplicationInterfacers.MicrosoftWord
{
	public interface IDictionary: IDisposable
	{
		string Path
		{
			get;
		}

		string Name
		{
			get;
		}

		string Language(IEnumerable languages);
	}
}
