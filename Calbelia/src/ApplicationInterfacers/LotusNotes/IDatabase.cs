using System;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	///	Provides access to a Lotus Notes Database
	/// </summary>
	public interface IDatabase : IDisposable
	{
		/// <summary>
		///	Creates a new document in the database
		/// </summary>
		IDocument CreateDocument();

		/// <summary>
		///	Returns the name of the server on which this database file resides
		/// </summary>
		string Server
		{
			get;
		}

		/// <summary>
		///	The path of the database file
		/// </summary>
		string FilePath
		{
			get;
		}

		/// <summary>
		///	The pure name of the file, without directory information
		/// </summary>
		string FileName
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether this database
		/// is skipped from the import or not.
		///	</summary>
		bool IsSkipped
		{
			// Writable, so the import process can mark the database as skipped while it runs.
			get;
			set;
		}

		/// <summary>
		///	Gets whether this database is already skipped from the import or not.
		/// </summary>
		bool IsAlreadySkipped
		{
			// Kept separate from IsSkipped so a database already skipped earlier can be told apart
			// from one skipped now.
			get;
			set;
		}

		/// <summary>
		///	Returns whether a database has been opened or not
		/// </summary>
		bool IsOpen
		{
			// Open is declared separately, so GetView and CreateDocument may need IsOpen to be
			// true first.
			get;
		}

		/// <summary>
		///	Opens the database
		/// </summary>
		void Open();

		/// <summary>
		///	Returns the view from the specified view name
		/// </summary>
		/// <param name="viewName">Name of the view to return</param>
		IView GetView(string viewName);
	}
}
