/*
 * Static helpers that each get a log engine for the LogEngine service type through
 * Calbelia.Runtime.Remoting.Client. The Create overloads go through CreateObject and the Get
 * overloads go through GetObject.
 */
using System;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Diagnostics.Log
{
	/// <summary>
	/// Client side entry point to the LogEngine.
	/// This class abstract the singleton appraoch to Remoting.
	/// </summary>
	public class LogEngine
	{
		/// <summary>
		/// This property does not cache anything. Each read calls CreateObject again, exactly like
		/// Create().
		/// </summary>
		static public IEngine Instance {
			get {
				// The cast throws InvalidCastException if the returned object does not implement
				// IEngine.
				return (IEngine)(Calbelia.Runtime.Remoting.Client.CreateObject(ServiceTypes.LogEngine));
			}		
		}
		static public IEngine Create()
		{
			return (IEngine)(Calbelia.Runtime.Remoting.Client.CreateObject(ServiceTypes.LogEngine));
		}

		static public IEngine Create(int timeout)
		{
			return (IEngine)(Calbelia.Runtime.Remoting.Client.CreateObject(ServiceTypes.LogEngine, timeout));
		}

		static public IEngine Get()
		{
			return (IEngine)(Calbelia.Runtime.Remoting.Client.GetObject(ServiceTypes.LogEngine));
		}

		/// <summary>
		/// This overload takes a callback and returns the Connection rather than an engine.
		/// </summary>
		static public Calbelia.Runtime.Remoting.Client.Connection Create(EventHandler onObject)
		{
			return Calbelia.Runtime.Remoting.Client.CreateObject(ServiceTypes.LogEngine, onObject);
		}

		static public Calbelia.Runtime.Remoting.Client.Connection Get(EventHandler onObject)
		{
			return Calbelia.Runtime.Remoting.Client.GetObject(ServiceTypes.LogEngine, onObject);
		}
	}
}
