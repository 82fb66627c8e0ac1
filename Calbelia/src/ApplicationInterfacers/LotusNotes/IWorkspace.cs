using System;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	///	Interface to Lotus Notes workspace, uses COM interface
	/// </summary>
	public interface IWorkspace : IDisposable
	{
		/// <summary>
		/// Call this before OpenDatabase or the Compose methods, which take the mail server and
		/// mail file explicitly.
		/// </summary>
		void SetCurrentLocation(string location);

		/// <summary>
		/// Returns a disposable database, which the caller owns.
		/// </summary>
		IDatabase OpenDatabase(string mailServer, string mailFile);

		/// <summary>
		///	Returns the interface to the current document in Notes, note that this may
		///	return null
		/// </summary>
		IDocument CurrentDocument
		{
			get;
		}

		/// <summary>
		///	Creates a new memo document in Notes with its readers set to the mailfile
		///	of the running user
		/// </summary>
		IDocument ComposeMemoDocument(string mailServer, string mailFile);

		/// <summary>
		///	Creates a new task document in Notes with its readers set to the mailfile
		///	of the running user
		/// </summary>
		IDocument ComposeTaskDocument(string mailServer, string mailFile);

		/// <summary>
		///	Creates a new calendar memo in Notes with its readers set to the mailfile
		///	of the running user
		/// </summary>
		IDocument ComposeCalendarDocument(string mailServer, string mailFile);
	}
}
