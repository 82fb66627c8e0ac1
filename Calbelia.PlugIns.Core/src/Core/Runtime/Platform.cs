using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.IO;
using Calbelia.PlugIns.Core.Runtime.Commands;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// The plug-in platform of a host application: finds the plug-ins under
	/// &lt;application directory&gt;\PlugIns\&lt;dir&gt;\PlugIn.xml, validates their manifests, hooks their
	/// actions (automation points in the repository, commands behind menus, toolbars and tabs) and
	/// plugs them (loads &lt;Id&gt;.dll and creates the main class). Plug-ins reach it as their IPlatform.
	/// </summary>
	public class Platform : IApplicationPlatform, IPlatform
	{
		#region Attributes

		private static Log Log = new Log();

		/// <summary>
		/// Set by the host (see Calbelia.Pen.Ink.PlugIns.Platform.Initialize); the runtime classes
		/// and the commands reach the platform through it.
		/// </summary>
		private static Platform s_instance;

		private Hashtable				m_applicationIds;
		private IApplicationController	m_applicationController;
		private Assembly				m_applicationModelAssembly;
		private string					m_configurationRoot;
		private object					m_contextualHelpPanel;
		private Control					m_applicationMainControl;
		private string					m_applicationDirectory;
		private bool					m_plugInsRunInDifferentAppDomain;

		private PlugInRegistry			m_plugInRegistry;
		private PlugInRepository		m_plugInRepository;
		private UIBuilder				m_uiBuilder;
		private ISelection				m_cachedSelection;

		/// <summary>
		/// Widgets the platform placed in the host UI and commands it registered, removed by Stop.
		/// </summary>
		private ArrayList				m_widgets;
		private ArrayList				m_commandNames;

		#endregion // Attributes

		#region Construction

		public Platform()
		{
			m_applicationIds		= new Hashtable();
			m_plugInRegistry		= new PlugInRegistry();
			m_plugInRepository		= new PlugInRepository();
			m_uiBuilder				= new UIBuilder(this);
			m_widgets				= new ArrayList();
			m_commandNames			= new ArrayList();
			m_configurationRoot		= string.Empty;
			m_applicationDirectory	= AppDomain.CurrentDomain.BaseDirectory;
		}

		/// <summary>
		/// The platform of the running host; a plain platform (no plug-ins yet) until the host sets
		/// its own, so hosts may report selection changes before they initialize their plug-ins.
		/// </summary>
		public static Platform Instance
		{
			get { if (s_instance == null) s_instance = new Platform(); return s_instance; }
			set { s_instance = value; }
		}

		#endregion // Construction

		#region Host settings

		public void Reset()
		{
			Stop();
			m_plugInRegistry.Clear();
			m_plugInRepository.Clear();
			m_cachedSelection = null;
		}

		public string ApplicationDirectory
		{
			set { m_applicationDirectory = value; }
		}

		/// <summary>
		/// The folder scanned for plug-in directories.
		/// </summary>
		public string PlugInsFolder
		{
			get { return Path.Combine(m_applicationDirectory, Configuration.PlugIns.FolderName); }
		}

		public void AddApplicationId(string id)
		{
			Require.IsNotEmpty(id, "id");
			m_applicationIds[id] = id;
		}

		public bool ContainsApplicationId(string id)
		{
			return id != null && m_applicationIds.ContainsKey(id);
		}

		public IApplicationController ApplicationController
		{
			get { return m_applicationController; }
			set { m_applicationController = value; }
		}

		object IPlatform.ApplicationController
		{
			get { return m_applicationController; }
		}

		public Assembly ApplicationModelAssembly
		{
			get { return m_applicationModelAssembly; }
			set { m_applicationModelAssembly = value; }
		}

		public string ConfigurationRoot
		{
			get { return m_configurationRoot; }
			set { m_configurationRoot = value; }
		}

		public object ContextualHelpPanel
		{
			get { return m_contextualHelpPanel; }
			set { m_contextualHelpPanel = value; }
		}

		public Control ApplicationMainControl
		{
			get { return m_applicationMainControl; }
			set { m_applicationMainControl = value; }
		}

		public void SetToolBarInsertionMinIndex(string toolBarPath, int minIndex)
		{
			m_uiBuilder.SetToolBarInsertionMinIndex(toolBarPath, minIndex);
		}

		public void SetMenuInsertionMinIndex(string menuPath, int minIndex)
		{
			m_uiBuilder.SetMenuInsertionMinIndex(menuPath, minIndex);
		}

		public void SetTabInsertionMinIndex(string tabPath, int minIndex)
		{
			m_uiBuilder.SetTabInsertionMinIndex(tabPath, minIndex);
		}

		#endregion // Host settings

		#region Plug-in management

		public PlugInRegistry PlugInRegistry
		{
			get { return m_plugInRegistry; }
		}

		public PlugInRepository PlugInRepository
		{
			get { return m_plugInRepository; }
		}

		public bool PlugInsRunInDifferentAppDomain
		{
			set { m_plugInsRunInDifferentAppDomain = value; }
		}

		/// <summary>
		/// The schema every manifest is validated against before it is read.
		/// </summary>
		public virtual XmlSchema GetManifestSchema()
		{
			return Configuration.PlugIns.ManifestSchema;
		}

		public virtual void Scan()
		{
			Scan(new ManifestValidationHandler());
		}

		/// <summary>
		/// Reads, validates and hooks every plug-in directory of the plug-ins folder that has a
		/// manifest. A manifest that breaks the schema, is not valid or fails to load is logged and
		/// skipped; the others still load.
		/// </summary>
		public void Scan(IManifestValidationHandler validationHandler)
		{
			Require.IsNotNull(validationHandler, "validationHandler");

			CancelEventArgs hooking = new CancelEventArgs();
			if (PluginsHooking != null)
				PluginsHooking(this, hooking);
			if (hooking.Cancel)
				return;

			string folder = PlugInsFolder;
			if (Directory.Exists(folder))
			{
				XmlSchemaSet schemas = new XmlSchemaSet();
				schemas.Add(GetManifestSchema());

				string[] directories = Directory.GetDirectories(folder);
				Array.Sort(directories);
				foreach (string directory in directories)
				{
					ScanDirectory(PathServices.ForceDirectory(directory), schemas, validationHandler);
				}
			}
			else
			{
				LogMessage(false, string.Format("Plug-ins : folder '{0}' not found", folder));
			}

			if (PluginsHooked != null)
				PluginsHooked(this, EventArgs.Empty);
		}

		private void ScanDirectory(string directory, XmlSchemaSet schemas, IManifestValidationHandler validationHandler)
		{
			string manifestPath = Configuration.PlugIns.PlugInManifestPath(directory);
			if (!File.Exists(manifestPath))
				return;

			try
			{
				if (!MatchesSchema(manifestPath, schemas))
					return;

				Manifest manifest = ManifestSerializer.Load(manifestPath);
				if (!HasCandidateExtension(manifest))
				{
					LogMessage(false, string.Format("Plug-ins : '{0}' has nothing for this application", manifest.Id));
					return;
				}
				if (m_plugInRegistry.Contains(manifest.Id))
				{
					LogMessage(true, string.Format("Plug-ins : '{0}' found twice, '{1}' skipped", manifest.Id, manifestPath));
					return;
				}

				PlugInInfo plugInInfo = new PlugInInfo(manifest, directory);
				manifest.PlugInInfo = plugInInfo;
				manifest.Path = manifestPath;

				if (!manifest.Validate(validationHandler))
				{
					// The checks log their own reasons (an application not installed is no error).
					LogMessage(false, string.Format("Plug-ins : '{0}' is not valid and was skipped", manifest.Id));
					return;
				}

				PluginHookingEventArgs hooking = new PluginHookingEventArgs();
				if (PluginHooking != null)
					PluginHooking(this, hooking);
				if (hooking.Cancel)
					return;

				// Registered once hooked, so a plug-in whose resources cannot be read is skipped.
				manifest.Hook();
				m_plugInRegistry.Add(plugInInfo);

				if (PluginHooked != null)
					PluginHooked(this, EventArgs.Empty);
			}
			catch (Exception e)
			{
				LogMessage(true, string.Format("Plug-ins : manifest '{0}' could not be read, reason : '{1}'", manifestPath, e.Message));
			}
		}

		private bool MatchesSchema(string manifestPath, XmlSchemaSet schemas)
		{
			ArrayList errors = new ArrayList();
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ValidationType = ValidationType.Schema;
			settings.Schemas = schemas;
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) { errors.Add(e.Message); };

			using (XmlReader reader = XmlReader.Create(manifestPath, settings))
			{
				while (reader.Read())
				{
				}
			}

			foreach (string error in errors)
			{
				LogMessage(true, string.Format("Plug-ins : manifest '{0}' does not match the schema : '{1}'", manifestPath, error));
			}
			return errors.Count == 0;
		}

		private bool HasCandidateExtension(Manifest manifest)
		{
			foreach (Extension extension in manifest.Extensions)
			{
				if (extension.IsCandidate)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Loads the plug-in library, checks its class and creates and initializes the plug-in.
		/// Does nothing for a plug-in already plugged.
		/// </summary>
		public void PlugPlugIn(PlugInInfo plugInInfo)
		{
			Require.IsNotNull(plugInInfo, "plugInInfo", "Plug-ins : unknown plug-in", typeof(NoPlugInException));
			if (plugInInfo.Plugged)
				return;

			IPlugInProxyMaker maker = m_plugInsRunInDifferentAppDomain
				? (IPlugInProxyMaker)new DifferentAppDomainPlugInProxyMaker()
				: new SameAppDomainPlugInProxyMaker();
			plugInInfo.PlugInProxy = maker.Make(plugInInfo, this);
			try
			{
				plugInInfo.Manifest.Plug();
				plugInInfo.PlugInProxy.Instanciate();
				plugInInfo.PlugInProxy.Init();
			}
			catch
			{
				plugInInfo.PlugInProxy = null;
				throw;
			}
		}

		/// <summary>
		/// Plugs every hooked plug-in.
		/// </summary>
		public void Start()
		{
			foreach (PlugInInfo plugInInfo in ToArray(m_plugInRegistry))
			{
				try
				{
					PlugPlugIn(plugInInfo);
				}
				catch (Exception e)
				{
					LogMessage(true, string.Format("Plug-ins : '{0}' not plugged, reason : '{1}'", plugInInfo.Manifest.Id, e.Message));
				}
			}
			RefreshUserInterface();
		}

		/// <summary>
		/// Disposes the plugged plug-ins and takes their widgets and commands out of the host UI.
		/// The registry and repository are kept (see Reset).
		/// </summary>
		public void Stop()
		{
			foreach (PlugInInfo plugInInfo in ToArray(m_plugInRegistry))
			{
				if (!plugInInfo.Plugged)
					continue;
				try
				{
					plugInInfo.PlugInProxy.Dispose();
					plugInInfo.UnPlug();
				}
				catch (Exception e)
				{
					LogMessage(true, string.Format("Plug-ins : '{0}' not disposed, reason : '{1}'", plugInInfo.Manifest.Id, e.Message));
				}
				plugInInfo.PlugInProxy = null;
			}

			ICommandManager commandManager = CommandManager.Instance;
			foreach (Component widget in m_widgets)
			{
				commandManager.UnregisterControlInstance(widget);
				RemoveWidget(widget);
			}
			m_widgets.Clear();
			foreach (string commandName in m_commandNames)
			{
				if (commandManager.Commands.Contains(commandName))
					commandManager.Commands.Remove(commandName);
			}
			m_commandNames.Clear();
		}

		private static object[] ToArray(PlugInRegistry registry)
		{
			ArrayList list = new ArrayList();
			foreach (PlugInInfo plugInInfo in registry)
				list.Add(plugInInfo);
			return list.ToArray();
		}

		private static void RemoveWidget(Component widget)
		{
			if (widget is MenuItem)
			{
				Menu parent = ((MenuItem)widget).Parent;
				if (parent != null && parent.MenuItems.Contains((MenuItem)widget))
					parent.MenuItems.Remove((MenuItem)widget);
			}
			else if (widget is ToolBarButton)
			{
				ToolBar parent = ((ToolBarButton)widget).Parent;
				if (parent != null && parent.Buttons.Contains((ToolBarButton)widget))
					parent.Buttons.Remove((ToolBarButton)widget);
			}
			else if (widget is TabPage)
			{
				TabControl parent = ((TabPage)widget).Parent as TabControl;
				if (parent != null && parent.TabPages.Contains((TabPage)widget))
					parent.TabPages.Remove((TabPage)widget);
			}
		}

		public void Disable(string plugInId, string actionId, bool disabled)
		{
			PlugInInfo plugInInfo = m_plugInRegistry[plugInId];
			Require.IsNotNull(plugInInfo, "plugInInfo", string.Format("Missing PlugIn {0}", plugInId), typeof(NoPlugInException));

			plugInInfo.Disable(actionId, disabled);
			AutomationPoint point = m_plugInRepository[actionId, plugInId];
			if (point != null)
				point.Enabled = !disabled;
			RefreshUserInterface();
		}

		public void DisableAll(string actionId, bool disabled)
		{
			foreach (PlugInInfo plugInInfo in ToArray(m_plugInRegistry))
				Disable(plugInInfo.Manifest.Id, actionId, disabled);
		}

		public void EnableOnly(string plugInId, string actionId, bool enabled)
		{
			foreach (PlugInInfo plugInInfo in ToArray(m_plugInRegistry))
				Disable(plugInInfo.Manifest.Id, actionId, !(enabled && plugInInfo.Manifest.Id == plugInId));
		}

		#endregion // Plug-in management

		#region Commands

		private static string RunCommandName(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			return action.Extension.Point == Constants.PlugIn.TabControlExtensionPoint
				? Configuration.PlugIns.TabControlRunCommandNameForClass(action.Manifest.Class)
				: Configuration.PlugIns.RunCommandNameForClass(action.Manifest.Class);
		}

		private static string NopCommandName(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			return Configuration.PlugIns.RunCommandNameForClass(action.Manifest.Class) + ".Nop";
		}

		private void AddCommand(AbstractCommand command)
		{
			ICommandManager commandManager = CommandManager.Instance;
			if (commandManager.Commands.Contains(command.CommandName))
				return;
			commandManager.Commands.Add(command);
			m_commandNames.Add(command.CommandName);
		}

		public void RegisterNopCommand(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			AddCommand(new NopCommand(NopCommandName(action)));
		}

		/// <summary>
		/// One command per plug-in class; each widget's context hands the command its action.
		/// </summary>
		public void RegisterRunCommand(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			string name = RunCommandName(action);
			if (action.Extension.Point == Constants.PlugIn.TabControlExtensionPoint)
				AddCommand(new TabControlRunCommand(name, action.Manifest.PlugInInfo));
			else
				AddCommand(new RunCommand(name));
		}

		public void RegisterNopCommandContext(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			Component widget = InsertWidget(action);
			if (widget == null)
				return;

			AbstractCommand command = CommandManager.Instance.GetCommand(NopCommandName(action));
			if (widget is ToolBarButton)
				command.InvocationContexts.Add(new NopCommandContext(widget, ToolBarButtonEvents.Click, action.Label, action.Description, ((ToolBarButton)widget).ImageIndex));
			else if (widget is MenuItem)
				command.InvocationContexts.Add(new NopCommandContext(widget, MenuItemEvents.Click, action.Label, action.Description, CommandManager.NO_IMAGE));
		}

		/// <summary>
		/// Places the action's widget at its path and binds it to the plug-in's run command.
		/// </summary>
		public void RegisterRunCommandContext(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			Component widget = InsertWidget(action);
			if (widget == null)
				return;

			AbstractCommand command = CommandManager.Instance.GetCommand(RunCommandName(action));
			// Shown while the action is disabled; the label serves when no disabled label is given.
			string defaultText = action.DisabledLabelId == Constants.Action.DisabledLabelAttributeDefault ? action.Label : action.DisabledLabel;
			if (widget is TabPage)
			{
				TabPage tabPage = (TabPage)widget;
				tabPage.Text = action.Label;
				command.InvocationContexts.Add(new TabControlRunCommandContext((TabControl)tabPage.Parent, TabControlEvents.SelectedIndexChanged, tabPage, action, action.Label, action.Description));
			}
			else if (widget is ToolBarButton)
			{
				command.InvocationContexts.Add(new RunCommandContext(widget, ToolBarButtonEvents.Click, action, defaultText, action.Label, action.Description, ((ToolBarButton)widget).ImageIndex));
			}
			else if (widget is MenuItem)
			{
				command.InvocationContexts.Add(new RunCommandContext(widget, MenuItemEvents.Click, action, defaultText, action.Label, action.Description, CommandManager.NO_IMAGE));
			}
		}

		/// <summary>
		/// Toolbar and tab extensions get a button or a tab page, every other one a menu item.
		/// Returns null when a handler cancelled the insertion or the path stops below a missing
		/// menu level.
		/// </summary>
		private Component InsertWidget(Calbelia.PlugIns.Core.Runtime.Metadata.Action action)
		{
			Component widget;
			if (action.Extension.Point == Constants.PlugIn.ToolBarExtensionPoint)
				widget = m_uiBuilder.InsertToolBarButton(this, action);
			else if (action.Extension.Point == Constants.PlugIn.TabControlExtensionPoint)
				widget = m_uiBuilder.InsertTabPage(this, action);
			else
				widget = m_uiBuilder.InsertMenuItem(this, action);

			if (widget != null && !m_widgets.Contains(widget))
				m_widgets.Add(widget);
			return widget;
		}

		public void UnregisterControlAndCommand(TabPage tabpage, string commandName)
		{
			ICommandManager commandManager = CommandManager.Instance;
			if (tabpage.Parent != null)
				commandManager.UnregisterControlInstance(tabpage.Parent);
			if (commandManager.Commands.Contains(commandName))
				commandManager.Commands.Remove(commandName);
			m_commandNames.Remove(commandName);
			RemoveWidget(tabpage);
			m_widgets.Remove(tabpage);
		}

		#endregion // Commands

		#region Selection and running

		/// <summary>
		/// Caches the host's selection, tells the plugged plug-ins and refreshes their widgets.
		/// </summary>
		public void SelectionChanged()
		{
			m_cachedSelection = Selection;
			foreach (PlugInInfo plugInInfo in ToArray(m_plugInRegistry))
			{
				if (!plugInInfo.Plugged)
					continue;
				try
				{
					plugInInfo.PlugInProxy.SelectionChanged();
				}
				catch (Exception e)
				{
					LogMessage(true, string.Format("Plug-ins : '{0}' selection change failed, reason : '{1}'", plugInInfo.Manifest.Id, e.Message));
				}
			}
			RefreshUserInterface();
		}

		public ISelection CachedSelection
		{
			get { return m_cachedSelection; }
		}

		/// <summary>
		/// The host's current selection, read from the application controller (empty without one).
		/// </summary>
		public ISelection Selection
		{
			get
			{
				if (m_applicationController == null)
					return Calbelia.PlugIns.Core.Runtime.Selection.Empty;
				return m_applicationController.Selection;
			}
		}

		public void RefreshUserInterface()
		{
			CommandManager.Instance.RefreshUserInterface();
		}

		/// <summary>
		/// Runs the action of the plug-in, plugging it first when needed, and returns what its Run
		/// returns.
		/// </summary>
		public object Run(string plugInId, IAction action, ISelection selection, object[] parameters)
		{
			Require.IsNotEmpty(plugInId, "plugInId");
			PlugInInfo plugInInfo = m_plugInRegistry[plugInId];
			Require.IsNotNull(plugInInfo, "plugInInfo", string.Format("Missing PlugIn {0}", plugInId), typeof(NoPlugInException));

			PlugPlugIn(plugInInfo);
			return plugInInfo.PlugInProxy.Run(action, selection, parameters);
		}

		object IPlatform.Run(string plugInId, IAction action, ISelection selection)
		{
			return Run(plugInId, action, selection, GetParameters(action));
		}

		public object[] GetParameters(IAction action)
		{
			if (m_applicationController == null)
				return new object[0];
			return m_applicationController.GetParameters(action);
		}

		#endregion // Selection and running

		#region UI sharing

		public void SubstituteWidget(object initialWidget, object newWidget)
		{
			CommandManager.Instance.SubstituteControlInstance(initialWidget, newWidget);
		}

		/// <summary>
		/// Gives newWidget the commands of initialWidget; a menu item also gets its text.
		/// </summary>
		public void CloneWidget(object initialWidget, object newWidget)
		{
			if (initialWidget is MenuItem && newWidget is MenuItem)
			{
				((MenuItem)newWidget).Text = ((MenuItem)initialWidget).Text;
				((MenuItem)newWidget).Enabled = ((MenuItem)initialWidget).Enabled;
			}
			CommandManager.Instance.CloneControlInstance(initialWidget, newWidget);
		}

		public void UnregisterWidget(object widget)
		{
			CommandManager.Instance.UnregisterControlInstance(widget);
		}

		#endregion // UI sharing

		#region Log and events

		/// <summary>
		/// Writes the message to the product log and raises Log.
		/// </summary>
		public void LogMessage(bool error, string message)
		{
			if (error)
				Log.Error("{0}", message);
			else
				Log.Info("{0}", message);

			LogHandler log = this.LogEvent;
			if (log != null)
				log(error, message);
		}

		private event LogHandler LogEvent;

		event LogHandler IApplicationPlatform.Log
		{
			add { LogEvent += value; }
			remove { LogEvent -= value; }
		}

		public event PluginsHookingHandler PluginsHooking;
		public event PluginsHookedHandler PluginsHooked;
		public event PluginHookingHandler PluginHooking;
		public event PluginHookedHandler PluginHooked;

		public event PluginMenuItemAddingHandler PluginMenuItemAdding
		{
			add { m_uiBuilder.MenuItemAdding += value; }
			remove { m_uiBuilder.MenuItemAdding -= value; }
		}

		public event PluginMenuItemAddedHandler PluginMenuItemAdded
		{
			add { m_uiBuilder.MenuItemAdded += value; }
			remove { m_uiBuilder.MenuItemAdded -= value; }
		}

		#endregion // Log and events
	}
}
