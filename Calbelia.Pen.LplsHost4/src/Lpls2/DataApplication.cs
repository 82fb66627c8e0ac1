using System;

using Calbelia.Pen.Device.Server;
using Calbelia.Log;
using Calbelia.SmartFolder;
using NotificationHandlerLib;
using Calbelia.Exception;

namespace Calbelia.Pen.Lpls2
{
	/// <summary>LPenLS Director interface for DecoderPlugin</summary>
	public class DataApplication : IDataApplication
    {
		/// <summary>
		///   Notify I/O Server via Decoder Plugin, when usable data is available.
		/// </summary>
		/// <param name="penId"></param>
		/// <param name="category"></param>
		/// <param name="addresses"></param>
		/// <param name="syncID"></param>
		public void Notify(string penId, string category, Object addresses, int syncID)
		{
			// Routes decoded data to the session for this pen, passing the sync ID through
			// unchanged.
			Synchro(penId).LplsOnNotify(category, addresses, syncID);
		}

		/// <summary>
		///   Categories handled by this director.
		/// </summary>
		public String Category
		{
			get
			{
                // One string holding several categories separated by semicolons; each added
                // category must keep this separator.
                return "evmetix::notepad;evmetix::unknown;evmetix::note";
			}
		}

		private Synchronization Synchro( string penId )
		{
			// Cast assumes the engine's synchronizer is the concrete Synchronizer type; any other
			// type throws InvalidCastException.
			var synchronizer = (Synchronizer)Engine.Instance.Synchronizer;
			var synchronization = synchronizer.GetSynchronization(penId);
			return synchronization;
		}
	}
}
