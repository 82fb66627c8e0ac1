using System;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Static class used to provide event anonymous delegation
	/// when a <see cref="IEngine"/> instance is loaded.
	/// </summary>
	public class SoftwareConfigurationEvents
	{
		#region Fields

		/// <summary> Instance of the <see cref="Log"/> class used to generate trace logs. </summary>
		[NonSerialized]
		private static Log m_log = new Log();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes the static <see cref="SoftwareConfigurationEvents"/> class by subscribing
		/// to the load of the software configuration engine.
		/// </summary>
		static SoftwareConfigurationEvents()
		{
			// Subscribe to configuration engine load.
			SoftwareConfigurationEngine.Get(new EventHandler(OnLoad));
		}

		#endregion

		#region Public events

		/// <summary>
		/// Occurs when the configuration changed.
		/// </summary>
		public static event EventHandler Changed;

		#endregion

		#region Event handling

		/// <summary>
		/// Method executed when the engine has been loaded.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="args">Empty argument instance.</param>
		private static void OnLoad(object sender, EventArgs args)
		{
			// Runs each time the engine becomes available, including after a restart, because
			// OnDisposed registers this handler again.
			m_log.MethodEntry(sender);

			// Remote object.
			IEngine engine = (IEngine) sender;

			// To update when the engine loads, the subscription must be added to the internal list.
			EventReceiver.Get(engine).Subscribe(new EventHandler(OnSubscribe), true);
		}

		/// <summary>
		/// Method executed when the object/remote object has been connected.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="args">Empty argument instance.</param>
		private static void OnSubscribe(object sender, EventArgs args)
		{
			// Remote object.
			IEngine engine = (IEngine) sender;

			// Remote event receiver.
			EventReceiver receiver = EventReceiver.Get(engine);

			// Subscribe to interesting events.
			receiver.AddEvent((int) EventSenderEvent.Disposed, new EventHandler(OnDisposed), false);
			// Passing the configured Control makes the library raise Changed on that control's
			// thread; if Control is still null when this runs, no control is used for this
			// subscription.
			receiver.AddEvent((int) SoftwareConfigurationEvent.Changed, new EventHandler(OnChanged),
			                  false, SoftwareConfigurationEngine.Control);

			// The engine reference was only needed to register events, so its sponsorship is
			// released here rather than kept alive by this class.
			ClientSponsor.Release(engine);
		}

		/// <summary>
		/// Method executed when an engine is dying.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="args">Empty argument instance.</param>
		private static void OnDisposed(object sender, EventArgs args)
		{
			// Subscribe to configuration engine load and start over.
			SoftwareConfigurationEngine.Get(new EventHandler(OnLoad));
		}

		/// <summary>
		/// Method executed when the configuration has changed.
		/// </summary>
		/// <param name="sender">Object that raised the event.</param>
		/// <param name="args">Empty argument instance.</param>
		private static void OnChanged(object sender, EventArgs args)
		{
			// Propagate the event.
			if (Changed!=null) Changed(sender, args);
		}

		#endregion
	}
}
