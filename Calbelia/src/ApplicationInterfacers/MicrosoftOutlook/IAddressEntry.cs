/*
 * Disposable address book entry exposing its addresses and first and last names as arrays.
 */
using System;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
	public interface IAddressEntry: IDisposable
	{
		string[] Addresses
		{
			get;
		}

		string[] FirstLastNames
		{
			get;
		}
	}
}
