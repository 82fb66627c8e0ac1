/*
 * Connects a controller to the software configuration engine. The constructor gives the engine the
 * controller's Control and subscribes the controller's SoftwareConfigurationChanged handler to the
 * engine's Changed event. Show opens the configuration dialog on that same control.
 */
using System;
using System.Windows.Forms;
using Configuration = Calbelia.Pen.SoftwareConfiguration.SoftwareConfigurationEngine;
using Events = Calbelia.Pen.SoftwareConfiguration.SoftwareConfigurationEvents;


namespace Calbelia.Pen.Editor
{
	public interface ISoftwareConfiguration
	{
		void SoftwareConfigurationChanged	(object sender, EventArgs args);
		Control Control                     { get; }
	}

	public interface ISoftwareConfigurationClient
	{
		void Show();
	}

	public class SoftwareConfigurationClient : ISoftwareConfigurationClient
	{
		private ISoftwareConfiguration m_controller = null;

		public SoftwareConfigurationClient(ISoftwareConfiguration controller)
		{
			Controller   = controller;

			// The engine's Control is static, so the most recently constructed client decides
			// which control it uses.
			Calbelia.Pen.SoftwareConfiguration.SoftwareConfigurationEngine.Control = controller.Control;
            Events.Changed += new EventHandler(controller.SoftwareConfigurationChanged);
		}

		public void Show()
		{
            Calbelia.Pen.SoftwareConfiguration.SoftwareConfigurationEngine.ShowConfigurationDialog(Controller.Control);
		}

		protected ISoftwareConfiguration Controller
		{
			get
			{
				return m_controller;
			}

			set
			{
				m_controller = value;
			}
		}
	}
}
