/*
 * Connects an ISoftwareConfiguration controller to the static software configuration engine. The
 * constructor hands the controller's control to the engine and subscribes the controller's handler
 * to the global Changed event. Show then opens the configuration dialog over that same control.
 */
using System;
using Calbelia.Pen.SoftwareConfiguration;

namespace Calbelia.Pen.TextConverter
{
	public class SoftwareConfigurationClient : ISoftwareConfigurationClient
	{
		#region fields
		
		private ISoftwareConfiguration m_controller = null;
		
		#endregion
		
		#region constructors
	
		public SoftwareConfigurationClient(ISoftwareConfiguration controller)
		{
			// The controller must not be null, because it is dereferenced right after this
			// assignment.
			Controller = controller;
			SoftwareConfigurationEngine.Control = controller.Control;
			// The handler is added on each construction, so creating a second client for the same
			// controller subscribes it twice.
			SoftwareConfigurationEvents.Changed +=
				new EventHandler(controller.SoftwareConfigurationChanged);
		}
		
		#endregion
            
		#region methods
	   
        public void Show()
        {
        	SoftwareConfigurationEngine.ShowConfigurationDialog(Controller.Control);
        }
	   	   
		#endregion
		   	   
		#region properties
	   	    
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
        
		#endregion
	}
}
