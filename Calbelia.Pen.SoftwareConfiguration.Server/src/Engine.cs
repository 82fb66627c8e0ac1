/*
 * Engine is the published remoting object of the configuration server. Start creates the single
 * instance that Instance returns afterwards. Each of the three controllers is built on first use,
 * with the engine passed to it, and each form property gives its controller's remote form, so
 * reading a form also creates its controller. Changed notifies the clients, and Exit ends the
 * server's message loops.
 */
using System.Windows.Forms;
using System.Drawing;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;
using Calbelia.Runtime.Remoting.Forms;
using Calbelia.Runtime.Remoting.Events;

namespace Calbelia.Pen.SoftwareConfiguration
{
	public class Engine : ShortLivingPublishedObject, IEngine
	{
		public Engine(IServiceType serviceType) : base(serviceType)
		{
		}

		private static Engine m_engine;
		/// <summary>
		/// Must run before Instance is read; until then Instance returns null.
		/// </summary>
		public static void Start()
		{
			// The object is made through the remoting layer for this service type, not with new,
			// so it is published as well as created.
			m_engine = (Engine)PublishedObject.Create(ServiceTypes.Engine,typeof(Engine));
		}
		public static Engine Instance
		{
			get
			{
				return m_engine;
			} 
		}

		private SoftwareConfigurationController   m_softwareConfigurationController = null;
		private FirstLaunchWizardController       m_firstLaunchWizardController     = null;
		private LexiconsImportWizardController    m_lexiconsImportWizardController  = null;

		public SoftwareConfigurationController SoftwareConfigurationController
		{
			get
			{
				// Double-checked locking creates each controller once even when several remote
				// callers ask at the same time.
				if ( m_softwareConfigurationController == null )
				{
					lock(this)
					{
						if ( m_softwareConfigurationController == null )
						{
							m_softwareConfigurationController = new SoftwareConfigurationController(this);
						}
					}
				}			
				return m_softwareConfigurationController;
			}
		}

		public FirstLaunchWizardController FirstLaunchWizardController
		{
			get
			{
				if ( m_firstLaunchWizardController == null )
				{
					lock(this)
					{
						if ( m_firstLaunchWizardController == null )
						{
							m_firstLaunchWizardController = new FirstLaunchWizardController(this);
						}
					}
				}			
				return m_firstLaunchWizardController;
			}
		}

		public LexiconsImportWizardController LexiconsImportWizardController
		{
			get
			{
				if ( m_lexiconsImportWizardController == null )
				{
					lock(this)
					{
						if ( m_lexiconsImportWizardController == null )
						{
							m_lexiconsImportWizardController = new LexiconsImportWizardController(this);
						}
					}
				}			
				return m_lexiconsImportWizardController;
			}
		}

		public void Exit()
		{
			// Application.Exit closes every message loop of the process, which ends the server.
			Application.Exit();
		}

		public IRemoteFormLink ConfigurationForm
		{
			get
			{
				// The first read also creates the controller through the locked getter above.
				return this.SoftwareConfigurationController.RemoteForm;
			}
		}

		public IRemoteFormLink FirstLaunchWizard
		{
			get
			{
				return this.FirstLaunchWizardController.RemoteForm;
			}
		}

		public IRemoteFormLink LexiconsImportWizard
		{
			get
			{
				return this.LexiconsImportWizardController.RemoteForm;
			}
		}

		internal void Changed ()
		{
			// Notifies subscribed clients asynchronously that settings were applied.
			BeginRaiseEvent((int)SoftwareConfigurationEvent.Changed,this);
		}

	}
}
