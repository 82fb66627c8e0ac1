/*
 * Runs pgc file synchronization, raising DataReady at once with recent data always reported as
 * present and null transactions.
 */
using System;
using Calbelia.Pen.Lpls.DockingEngine;

using EventArgs = System.EventArgs;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Manages pgc synchronization
	/// </summary>
	internal class PgcFileSynchronization: Synchronization
	{
		#region INTERNAL METHODS
		internal PgcFileSynchronization(PgcFile pgcFile): base(pgcFile)
		{
		}

		protected override void DoRun(bool download)
		{
			// Push DataReady right away
			//
			BeginRaiseEvent((int)SynchronizationEvent.DataReady, this, new DataReadyArgs(true, null));

			// Without a download request only DataReady is raised; nothing is synchronized.
			if (download)
				BeginSynchronize();
		}
		#endregion
	}
}
