using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.SoftwareConfiguration
{
	using System;
	using Calbelia.Runtime.Remoting;

	#region Enumerations

	/// <summary>
	/// Enumeration representing all events available from the software configuration engine.
	/// </summary>
	public enum SoftwareConfigurationEvent
	{
		/// <summary>
		/// Raised each time the software configuration has changed.
		/// </summary>
		Changed = 0,
	}

	#endregion

	/// <summary>
	/// Interface describing all the contract and environmental information necessary to
	/// initialize and promote software configuration information.
	/// </summary>
	public interface IEngine : IEventSender, IRemoteObject, IDisposable
	{
		/// <summary>
		/// Gets the software configuration form.
		/// </summary>
		IRemoteFormLink ConfigurationForm { get; }

		/// <summary>
		/// Gets the first launch wizard form.
		/// </summary>
		IRemoteFormLink FirstLaunchWizard { get; }

		/// <summary>
		/// Gets the lexicons import wizard form.
		/// </summary>
		IRemoteFormLink LexiconsImportWizard { get; }

		/// <summary>
		/// Exits.
		/// </summary>
		void Exit();
	}
}
