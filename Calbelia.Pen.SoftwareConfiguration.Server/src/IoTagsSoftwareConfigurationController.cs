/*
 * Connects the IO tags settings tab to the stored tag configuration. The constructor builds the
 * view and waits for its LoadConfig event, which copies the stored configuration into the view.
 * Later edits set a dirty flag and are passed on to listeners, and ApplyChanges writes the view's
 * configuration back.
 */
using Calbelia.ApplicationInterfacers.LexiconsApp;
using Calbelia.PlugIns;
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting.MiscClasses;
using Calbelia.Pen;
using Calbelia.PlugIns.Core.Runtime;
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



namespace Calbelia.Pen.SoftwareConfiguration
{
	public class IoTagsSoftwareConfigurationController : IConfigurer
	{      
		public event EventHandler SettingsChanged;

		private IIoTagsSoftwareConfiguration m_view;
		/// <summary>
		/// Set by any view edit and cleared when ApplyChanges writes; it decides whether a
		/// non-forced apply does anything.
		/// </summary>
		private bool                         m_mustBeSaved = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public IoTagsSoftwareConfigurationController()
		{
			m_view = new IoTagsView();

			m_view.Title = Resources.StringIoTagsTab;
			
			m_view.LoadConfig += new EventHandler(OnLoadConfig);
		}


		public UserControl View
		{
			get
			{ 
				return m_view.Control;   
			} 
		}

		public string ConfigurationRoot
		{  
			// The value is ignored; this module reads and writes only through TagConfiguration.
			set
			{ 
			}
		}

		public void ApplyChanges(bool forceSave)
		{
			if ( m_mustBeSaved || forceSave )
			{
				m_mustBeSaved = false;

				Pen.Ink.IoTags.Configuration.TagConfiguration = m_view.Config;
			}
		}

		
		private void        OnLoadConfig(object sender,EventArgs e)
		{
			m_view.Config         = TagConfiguration.Get();
					
			// Subscribed only after Config is filled, so changes raised while the loaded
			// configuration is set do not mark the module dirty.
			m_view.SettingsChanged += new EventHandler(OnSettingsChanged);
		}

		private void        OnSettingsChanged      (object sender,EventArgs e)
		{
			m_mustBeSaved = true;

			if ( SettingsChanged != null )
			{
				SettingsChanged(sender,e);
			}
		}
	}
}
