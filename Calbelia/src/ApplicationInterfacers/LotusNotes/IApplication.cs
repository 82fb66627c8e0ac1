using System;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	///	Application interface to Lotus Notes, uses COM interface
	/// </summary>
	public interface IApplication: IDisposable, IApplicationWrapper
	{
		/// <summary>
		///	Returns the version number (e.g. 5.06) when connected to Lotus Notes
		/// </summary>
		decimal MajorVersion
		{
			get;
		}

		/// <summary>
		/// Return a database object from the server and database file strings.
		/// </summary>
		/// <param name="server">
		///	The name of the server, 
		///	is implicitly the local Machine running Notes
		/// </param>
		///	<param name="database">The name of the database file</param>
		/// <returns>A Database interface</returns>
		IDatabase GetDataBase(String server, String database);
		/// <summary>
		/// Mail server, mail file and location are plain strings that callers pass on to IWorkspace
		/// methods.
		/// </summary>
		string MailServer
		{
			get;
		}
		string MailFile
		{
			get;
		}
		/// <summary>
		/// Location is the value that can be passed to IWorkspace.SetCurrentLocation.
		/// </summary>
		string Location
		{
			get;
		}
		/// <summary>
		///	Raise the Notes GUI to foreground
		/// </summary>
		void Show();
	}
}
