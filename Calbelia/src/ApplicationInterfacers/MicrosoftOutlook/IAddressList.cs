/*
 * Disposable address list exposing its name, skip state, import and skip counts, and entries
 * counted or indexed through the passed enumerable.
 */
using System.Collections;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
	public interface IAddressList : System.IDisposable
	{
		bool IsSkipped
		{
			get;
		}

		int NbImportedAddressEntries
		{
			get;
		}

		int NbSkippedAddressEntries
		{
			get;
		}

		string Name
		{
			get;
		}
		IEnumerable AddressEntries
		{
			get;
		}
		int GetAddressEntriesCount(IEnumerable addressEntries);
		IAddressEntry GetAddressEntry(IEnumerable addressEntries, int index);
	}
}
