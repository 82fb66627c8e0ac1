/*
 * Declares a disposable client that is started and stopped, exposes the current device engine, and
 * signals when one arrives or leaves.
 */
namespace Calbelia.Pen.Organizer
{
	using System;

	using Calbelia.Pen.Device;

	public interface IDeviceEngineClient : IDisposable
	{
		void Start();
		void Stop();

		IEngine Engine
		{
			get;
		}

		event EventHandler EngineArrival;
		event EventHandler EngineRemoval;
	}
}
