/*
 * Hosts the software configuration dialog as a remote form and gathers its settings tabs. When the
 * form loads, the plugin platform is initialized and the Ok, Apply and Cancel buttons are wired.
 * Five module controllers are then created, their tabs are placed ahead of the tabs the form
 * already had, and the plugins are started. A settings change from any module enables Apply. Apply
 * and Ok ask every listed module to save pending changes and then call Engine.Instance.Changed,
 * while Ok and Cancel stop the plugins before closing.
 */
using Calbelia.ApplicationInterfacers.LexiconsApp;
using Calbelia.PlugIns;
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.PlugIns.Core.Runtime;
using System.Collections;
using Calbelia.Runtime.Remoting.MiscClasses;
using Calbelia.Pen;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.PlugIns;
using Calbelia.Runtime.Remoting.Configuration;
using Calbelia.Pen.Ink.IoTags.Download.Inks;
using Calbelia.Runtime.Remoting.Forms;
using Calbelia.Runtime.Remoting.Events;
using Calbelia.Runtime.Remoting.Persistence;
using Calbelia.Pen.Ink.Tools;
using Calbelia.Pen.Lexicons;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.Ink.HandwrittenData.Descriptors;
using Calbelia.PlugIns.Ui;
using Calbelia.PlugIns.ExportTargets;
using Calbelia.Pen.Ink.Dictionary.Platform;

namespace Calbelia.Pen.SoftwareConfiguration
{
	public class SoftwareConfigurationController : IApplicationController
	{
		[NonSerialized]
		private static Log Log = new Log();

		public SoftwareConfigurationController(IEngine engine)
		{
			m_remoteForm            = new RemoteFormServant(engine, typeof(SoftwareConfigurationView), Pen.Configuration.CurrentUICulture);
			m_remoteForm.Load       += new EventHandler(OnLoad);

		}

		/// <summary>
		/// Created in OnLoad, so Register and AddConfigModule can only be used after the form has
		/// loaded; holds every module that ApplyChanges visits.
		/// </summary>
		private ArrayList m_configModules;

		public void Register(IConfigurer configurer)
		{
			m_configModules.Add(configurer);
         
			// Hooking SettingsChanged here lets a plugin-registered module enable Apply the same
			// way the built-in modules do.
			configurer.SettingsChanged  += new EventHandler(OnSettingsChanged);
			// Each registered module receives the product root key, though a module may ignore it,
			// as the IO tags module's setter does.
			configurer.ConfigurationRoot = Pen.Settings.ProductRootKey;
		}

		public object[] GetParameters(IAction action)
		{
			// The action is not looked at: every action gets the same single ExportContext for
			// text export.
			return new object[]{ new ExportContext(Configuration.Export.ExportAsText , null) }; 
		}

		public ISelection Selection
		{
			get
			{
				return null;
			}
		}

		#region Remotable form

		private RemoteFormServant m_remoteForm;

		/// <summary>
		/// Remote form
		/// </summary>
		public IRemoteFormLink RemoteForm
		{
			get
			{
				return m_remoteForm;
			}
		}

		private SoftwareConfigurationView View
		{
			get 
			{
				return (SoftwareConfigurationView)m_remoteForm.Form;
			}
		}

		/// <summary>
		/// Add a configuration module.
		/// </summary>
		private void AddConfigModule(IConfigurer configModuleController)
		{
			m_configModules.Add(configModuleController);
			// Unlike Register, this also puts the module's control into a tab but does not hook
			// SettingsChanged, so callers subscribe beforehand, as OnLoad does.
			View.AddTab((configModuleController.View as IConfigurationModuleView));
		}

		/// <summary>
		/// Initialize the plugins engine
		/// The engine has to know at least the application id of your application
		/// </summary>
		private void InitializePlugIns()
		{
			try
			{
				Log.MethodEntry();

				IApplicationPlatform applicationPlatform = Ink.PlugIns.Platform.Initialize();

				applicationPlatform.AddApplicationId("Calbelia.Pen.SoftwareConfiguration");
				applicationPlatform.ApplicationController = this; 
				applicationPlatform.ApplicationMainControl = View;
				// Scan runs last, after the platform knows the application id, this controller and
				// the main view.
				applicationPlatform.Scan();
			}
			catch(Exception Ex)
			{
				// Failures are logged and swallowed, so OnLoad still builds the tabs and calls
				// StartPlugIns.
				Log.Error(Ex);
			}
		}

		/// <summary>
		/// Start the plugin system: after this call, the plugin environment is ready to work
		/// </summary>
		private void StartPlugIns()
		{
			Calbelia.PlugIns.Core.Runtime.Platform.Instance.Start();
		}
        
		/// <summary>
		/// Stop the plugin system: after this call, all the plugins are unloaded, all the events are released
		/// If you need to restart the plugging platform, please call InitializePlugIns, then StartPlugIns
		/// </summary>
		private void FinalizePlugIns()
		{
			Calbelia.PlugIns.Core.Runtime.Platform.Instance.Stop();
		}


		/// <summary>
		/// Remote form load event
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="ea">Event arguments</param>
		private void OnLoad(object sender, System.EventArgs ea)
		{
			InitializePlugIns();

			//
			// Server side
			//
			SoftwareConfigurationView view = (SoftwareConfigurationView)sender;
			view.Text = Resources.WindowTitle;
			view.Ok += 	new EventHandler(OnOk);
			view.Apply += 	new EventHandler(OnApply);
			view.Cancel += 	new EventHandler(OnCancel);
			
			FileDownloadSoftwareConfigurationController fileDownloadController = new FileDownloadSoftwareConfigurationController();
			fileDownloadController.SettingsChanged      += new EventHandler(OnSettingsChanged);

			EditSoftwareConfigurationController editController = new EditSoftwareConfigurationController();
			editController.SettingsChanged      += new EventHandler(OnSettingsChanged);
    
			HwrSoftwareConfigurationController hwrController = new HwrSoftwareConfigurationController();
			hwrController.SettingsChanged      += new EventHandler(OnSettingsChanged);
			
			ExportRulesSoftwareConfigurationController exportRulesController = new ExportRulesSoftwareConfigurationController();
			exportRulesController.SettingsChanged      += new EventHandler(OnSettingsChanged);

			IoTagsSoftwareConfigurationController ioTagsController = new IoTagsSoftwareConfigurationController();
			ioTagsController.SettingsChanged      += new EventHandler(OnSettingsChanged);
			
			// Initialize config modules
			TabPage[] pages = new TabPage[View.TabControl.TabPages.Count];

			// The tabs already on the form are copied out before Clear so they can be re-added
			// after the module tabs; with two such tabs, the result is the five module tabs
			// followed by those two.
			for (int i = 0; i < View.TabControl.TabPages.Count; i++)
			{	
				pages[i] = View.TabControl.TabPages[i];
			}

			View.TabControl.TabPages.Clear();
	
			// Capacity 5 matches the built-in modules; Register can add more.
			m_configModules = new ArrayList(5);

			AddConfigModule(fileDownloadController);	
			AddConfigModule(editController);
			AddConfigModule(hwrController);
			AddConfigModule(ioTagsController);
			AddConfigModule(exportRulesController);

			View.TabControl.TabPages.AddRange(pages);
	
			// Plugins start only after every tab is in place.
			StartPlugIns();
		}


		private void OnOk(object sender, System.EventArgs ea)
		{
			// Changes are applied before the plugins stop and the form closes with OK.
			ApplyChanges();

			// finalize plugins
			FinalizePlugIns();

			// close form
			View.CloseForm(DialogResult.OK);
		}

		/// <summary>
		/// No module is asked to save; the plugins stop and the form closes with Cancel.
		/// </summary>
		private void OnCancel(object sender, System.EventArgs ea)
		{
			// finalize plugins
			FinalizePlugIns();

			View.CloseForm(DialogResult.Cancel);
		}
       

		private void OnApply(object sender, System.EventArgs ea)
		{
			ApplyChanges();

			// Apply stays disabled until some module raises SettingsChanged again.
			View.EnableApply = false;
		}

		private void ApplyChanges()
		{
			foreach(IConfigurer configModuleController in m_configModules)
			{
				// Passing false means each module writes only if it has unsaved edits; the IO tags
				// module, for example, skips the write when its dirty flag is clear.
				configModuleController.ApplyChanges(false);
			}

			// Called after all modules have been visited, even when none of them had anything to
			// write.
			Engine.Instance.Changed();
      
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			View.EnableApply = true;
		}
		#endregion
	}
}
