using System;
using System.Collections;

using Calbelia.Diagnostics.Log;

using Calbelia.ApplicationInterfacers.LotusNotes;
using Calbelia.ApplicationInterfacers.MicrosoftWord;
using Calbelia.ApplicationInterfacers.MicrosoftOutlook;

namespace Calbelia.ApplicationInterfacers
{
	/// <summary>
	/// Creates the wrappers of the supported applications.
	/// </summary>
	public sealed class ApplicationFactory
	{
		/// <summary>
		/// Enumerates the applications that are installed on the system
		/// </summary>
		public static IApplicationWrapper[] AvailableApplications
		{
			// Create logs its own exceptions and returns null, and Add drops nulls. A missing or
			// failing application is therefore just absent, and the result keeps the order of the
			// calls below.
			get
			{
				ArrayList availableApplications	= new ArrayList();

				try
				{
					Add( availableApplications, Create( ApplicationName.LotusNotes ) );
					Add( availableApplications, Create( ApplicationName.MicrosoftOneNote ) );
					Add( availableApplications, Create( ApplicationName.MicrosoftOutlook ) );
					Add( availableApplications, Create( ApplicationName.MicrosoftWord ) );
					Add( availableApplications, Create( ApplicationName.PostItNotes ) );

				}
				catch ( Exception e )
				{
					Log.Error( e );
				}
				// Applications added before an error are still returned. The result is never null
				// but may be empty.
				return ( IApplicationWrapper[] )availableApplications.ToArray( typeof ( IApplicationWrapper ) );
			}
		}

		/// <summary>
		/// Enumerates all the applications names
		/// </summary>
		public static ApplicationName[] AllApplicationsNames
		{
			get
			{
				// A new array is built on each call, so a caller may change it without affecting
				// others.
				ApplicationName[] returnedNames =
					{	ApplicationName.LotusNotes,
					   	ApplicationName.MicrosoftOneNote,
						ApplicationName.MicrosoftOutlook,
						ApplicationName.MicrosoftWord,
						ApplicationName.PostItNotes
					};

				return returnedNames;
			}
		}

		/// <summary>
		/// Enumerates all the "Lexicons friendly applications" names
		/// </summary>
		public static ApplicationName[] AllLexiconsApplicationsNames
		{
			get
			{
				// A subset of AllApplicationsNames, for the applications that handle Lexicons.
				ApplicationName[] returnedNames =
					{	ApplicationName.LotusNotes,
						ApplicationName.MicrosoftOutlook,
						ApplicationName.MicrosoftWord
					};

				return returnedNames;
			}
		}

		/// <summary>
		/// Instanciates wrapper for the application identified by the provided ApplicationName
		/// </summary>
		/// <param name="name">Name of the application wrapper to instanciate</param>
		/// <returns>Instance of IApplicationWrapper if the name is well supported, null in the worst case</returns>
		private static IApplicationWrapper Create( ApplicationName name )
		{
			try
			{
				IApplicationWrapper applicationWrapper = null;

				switch( name )
				{
					case ApplicationName.LotusNotes:
						// Each product is checked with IsInstalled before its wrapper is created,
						// so only installed applications get a wrapper.
						if ( Calbelia.ApplicationInterfacers.LotusNotes.Application.IsInstalled )
						{
							applicationWrapper = Calbelia.ApplicationInterfacers.LotusNotes.Application.Create();
						}
						break;

					case ApplicationName.MicrosoftOneNote:
						if ( MicrosoftOneNote.IsInstalled )
						{
							applicationWrapper = MicrosoftOneNote.Create();
						}
						break;
						
					case ApplicationName.MicrosoftOutlook:
						if ( Calbelia.ApplicationInterfacers.MicrosoftOutlook.Application.IsInstalled )
						{
							applicationWrapper = Calbelia.ApplicationInterfacers.MicrosoftOutlook.Application.Create();
						}
						break;
						
					case ApplicationName.MicrosoftWord:
						if ( Calbelia.ApplicationInterfacers.MicrosoftWord.Application.IsInstalled )
						{
							applicationWrapper = Calbelia.ApplicationInterfacers.MicrosoftWord.Application.Create();
						}
						break;

					case ApplicationName.PostItNotes:
						if ( Calbelia.ApplicationInterfacers.PostItNotes.IsInstalled )
						{
							applicationWrapper = Calbelia.ApplicationInterfacers.PostItNotes.Create();
						}
						break;

					// A name without a case yields null, which Add skips.
					default:
						//do nothing
						break;
				}
				return applicationWrapper;

			}
			catch ( Exception e )
			{
				Log.Error( e );
				return null;
			}
		}

		/// <summary>
		/// Adds an available application to the specified collection
		/// </summary>
		/// <param name="applicationCollection">collection to which the application will be added</param>
		/// <param name="availableApplication">the available application</param>
		private static void Add( ArrayList applicationCollection, IApplicationWrapper availableApplication )
		{
			if ( availableApplication != null )
			{
				applicationCollection.Add( availableApplication );
			}
		}

		private static Log Log = new Log();
	}
}
