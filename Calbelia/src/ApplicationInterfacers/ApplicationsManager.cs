using System;
using System.Collections;
using Calbelia.Diagnostics.Log;
using Calbelia.ApplicationInterfacers.LexiconsApp;

namespace Calbelia.ApplicationInterfacers
{

	/// <summary>
	/// This class manages the applications available on the system.
	/// </summary>
	public class ApplicationsManager
	{
		/// <summary>
		/// Private constructor, so the only instance comes from GetManager. The list is created
		/// before Fill, so if Fill fails the manager still exists with an empty list and the error
		/// is logged.
		/// </summary>
		ApplicationsManager()
		{
			try
			{
				m_availableApplications			= new ArrayList();
				Fill();
			}
			catch ( Exception e )
			{
				Log.Error( e );
			}
		}

		#region methods

		/// <summary>
		/// Gets an available application based on its name
		/// </summary>
		/// <param name="applicationName">the name of the application</param>
		public IApplicationWrapper this [ ApplicationName applicationName ]
		{
			get 
			{ 
				// Returns the first match in factory order, or null when that application is not
				// available.
				foreach ( IApplicationWrapper application in AllAvailableApplications )
				{
					if ( application.ApplicationName == applicationName )
					{
						return application;
					}
				}
				//if we reach this code, it means the the requested name is not available on the system
				return null;
			}
		}

		/// <summary>
		/// Refreshes all the available applications
		/// </summary>
		public void RefreshAllAvailableApplications()
		{
			// Failures are logged, not thrown, so callers cannot tell that a refresh failed.
			try
			{
				Fill();
			}
			catch ( Exception e )
			{
				Log.Error( e );
			}
		}
		#endregion

		#region properties

		/// <summary>
		/// Gets all the available applications
		/// </summary>
		public IApplicationWrapper[] AllAvailableApplications
		{
			// Returns a new array, so changing it does not change the manager's list.
			get { return ( IApplicationWrapper[] )m_availableApplications.ToArray( typeof ( IApplicationWrapper ) ); }
		}

		/// <summary>
		/// Gets all the available applications that are handling Lexicons
		/// </summary>
		public ILexiconsAppWrapper[] AllAvailableLexiconsApplications
		{
			get 
			{ 
				ArrayList lexiconsApplications = new ArrayList();
				foreach ( IApplicationWrapper application in m_availableApplications )
				{
					// Selection depends on the interface a wrapper implements, not on
					// AllLexiconsApplicationsNames.
					if ( application is ILexiconsAppWrapper )
					{
						lexiconsApplications.Add( application );
					}
				}
				return ( ILexiconsAppWrapper[] )lexiconsApplications.ToArray( typeof( ILexiconsAppWrapper ) );
			}
		}

		/// <summary>
		/// Gets all the application names
		/// </summary>
		public ApplicationName[] AllApplicationsNames
		{
			get { return ApplicationFactory.AllApplicationsNames; }
		}

		/// <summary>
		/// Gets all the Lexicons application names
		/// </summary>
		public ApplicationName[] AllLexiconsApplicationsNames
		{
			get { return ApplicationFactory.AllLexiconsApplicationsNames; }
		}

		#endregion

		#region private methods

		/// <summary>
		/// Fills the collection of available applications
		/// </summary>
		private void Fill()
		{
			//Assume no one can delete a product instantaneously
			m_availableApplications.Clear();
			// AvailableApplications catches its own errors, so after Clear the list is refilled,
			// possibly with fewer entries.
			IApplicationWrapper[] availableApplications = Calbelia.ApplicationInterfacers.ApplicationFactory.AvailableApplications;
			m_availableApplications.AddRange( availableApplications );
		}

		private static Log Log = new Log();
		#endregion

		#region Singleton fields
		/// <summary>
		/// Unique instance of the class... remember, class is designed as a Singleton pattern
		/// </summary>
		private static ApplicationsManager m_manager = null;
		#endregion
	
		#region variables

		/// Applications that are available on the system
		private ArrayList m_availableApplications;

		#endregion
	
		/// <summary>
		/// Creates and returns the unique instance of the class. 
		/// </summary>
		/// <returns>Instance of ApplicationsManager</returns>
		/// <remarks>
		/// <para>Currently, the class is implemented as a Singleton pattern...</para>
		/// </remarks>
		public static ApplicationsManager GetManager()
		{
			// Only the first call builds and fills the list. Later calls return it unchanged, so
			// newly installed applications appear only after RefreshAllAvailableApplications.
			if (m_manager == null)
			{
				m_manager =  new ApplicationsManager();	
			}
			return m_manager;
		}
	}
}
