/*
 * Ties a controller to the static SoftwareConfigurationEngine: the constructor hands over the
 * controller's Control and subscribes the controller to the static Changed event, and Show opens
 * the dialog on that Control.
 */
using System;

using Calbelia.Runtime;
using Calbelia.Pen.Device;
using Calbelia.Pen.SoftwareConfiguration;


namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for SoftwareConfigurationClient.
	/// </summary>
	public class SoftwareConfigurationClient : ISoftwareConfigurationClient
	{
		private ISoftwareConfiguration m_controller = null;
		#region  Contructor / Destructor
		public SoftwareConfigurationClient(ISoftwareConfiguration controller)
		{
			Controller = controller;

			SoftwareConfigurationEngine.Control = controller.Control;
			// Because the event is static, each new client adds another handler, and the
			// controller stays reachable through it.
			SoftwareConfigurationEvents.Changed += new EventHandler(controller.SoftwareConfigurationChanged);
		}
		#endregion

		#region Methods
		public void Show()
		{
			SoftwareConfigurationEngine.ShowConfigurationDialog(Controller.Control);
		}
		#endregion

		#region Properties
		protected ISoftwareConfiguration Controller
		{
			get { return m_controller; }
			set { m_controller = value; }
		}
		#endregion
	}
}
