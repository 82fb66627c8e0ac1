namespace Calbelia.CommandManagement
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Reflection;
	using System.Runtime.Remoting;
	using System.Runtime.Remoting.Lifetime;
	using System.Threading;
	using System.Timers;
	using System.Windows.Forms;

	using Calbelia.CommandManagement;
	using Calbelia.CommandManagement.Events;
	using Calbelia.CommandManagement.Executors;
	using Calbelia.Collections;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Diagnostics.Log;
	using Calbelia.Runtime.Remoting;

    /// <summary>
    /// This class is the center of control of the commands management.
    /// One common instance of this class is used in the construction
    /// of commands and is used to register them.
    /// </summary>
	public class CommandManager :
		ICommandManager,
		IDisposable
	{
		#region -- Singleton and constructors ------------------------------------------------------

		// --------------------------------------------------------------------
		//  Standard and possibly customized constructors
		//  + dispose
		// --------------------------------------------------------------------
		static CommandManager()
		{
			Log.MethodEntry();
		}

		#region static features for a singleton-like pattern

		/// <summary>
		/// Created on first access with the default stack size and no main control. Until
		/// ApplicationMainControl is set, refreshes do nothing and the cursor is never changed.
		/// </summary>
		public static ICommandManager Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new CommandManager();
				}

				return m_instance;
			}
		}


		/// <summary>
		///     Obsolete.
		/// </summary>
		[Obsolete("Is static Calbelia.CommandManagement.CommandManager.Close() used ?")]
		public static void Close()
		{
			// Guard
			if (m_instance == null)
			{
				return;
			}

			// Clearing the field lets the next Instance access build a fresh manager with the
			// predefined executors.
			m_instance.Dispose();
			m_instance = null;
		}

		#endregion static features for a singleton-like pattern

		#region static data members

		// The logging facility for this class
		[NonSerialized]
		private static Log Log = new Log();

		// Guarded access for our singleton CommandManager.
		private static ICommandManager m_instance = null;

		// predeclared list of normalized control types - most recently registered first.
		private static ArrayList m_normalizedControlTypes = new ArrayList();

		#endregion static data members

		/// <summary>
		///     Releases all registrations and registers the predefined executors again.
		/// </summary>
		public void Reset()
		{
			// Calls Dispose(true) rather than Dispose(), so the finalizer stays registered and
			// this object stays in use. The executors disposed here are replaced by new ones
			// below. The static order of normalized types survives, because Dispose does not touch
			// it.
			Dispose(true);

			RegisterPredefinedCommandExecutors();
		}

		#endregion -- Singleton and constructors -----------------------------------------------------


		#region -- Class members --------------------------------------------------------------------

		// --------------
		//  Data Members
		// --------------

		// Size of the undo/redo stack
		public const int DEFAULT_MAX_STACK_SIZE = 50;

		/// <summary>
		/// Caps only the per-context done buffers; the undone side uses an unbounded Stack.
		/// </summary>
		private int m_maxStackSize = DEFAULT_MAX_STACK_SIZE;

		// The registered commands.
		private CommandsList m_commands;

		// The command executors by normalized control type.
		private Hashtable m_commandExecutors;

		// Whether user interface refreshment is turned off.
		private bool m_disabled;

		/// <summary>
		/// The collection containing all the commands associated to 
		/// the controls.
		/// </summary>
		/// <remarks>
		/// Enables to perform a search taking the criterions 'controls'
		/// criteria and 'event string' into account.
		/// </remarks>
		private MultipleHashtable m_commandContextPairsForControl = MultipleHashtable.Synchronized(
			new MultipleHashtable(new HashCodeProvider(), new HashCodeProvider())
			);

		/// <summary>
		/// Default integer value for a non-existent image.
		/// </summary>
		public const int NO_IMAGE = -1;

		/// <summary>
		///     Default drag hysteresis.
		/// </summary>
		private const int DEFAULT_DRAG_HYSTERESIS = 5;  // Number of extended mouse event required to initiate an OLE drag 

		/// <summary>
		/// Must stay positive; the DragHysteresis setter enforces this.
		/// </summary>
		private int m_dragHysteresis = DEFAULT_DRAG_HYSTERESIS;

		#region marshalled copies of command / invocation context state
		public bool Enabled = false;
		public bool Visible = false;
		public bool Marked = false;
		public bool AllowDrop = false;
		public string ToolTip = string.Empty;
		public string Text = null;
		public string DefaultText = null;
		public int ImageIndex = NO_IMAGE;
		public int DefaultImageIndex = NO_IMAGE;
		public Color Color = Color.Empty;
		public Color DefaultColor = Color.Empty;
		#endregion


		// main control ... for application specific state interaction.
		private Control m_applicationMainControl = null;
		/// <summary>
		/// Holds the cursor seen before the wait cursor was set; EndCommandExecution restores it.
		/// </summary>
		private Cursor m_applicationDefaultCursor = Cursors.Default;

		// Transaction IDs by context.
		private Hashtable m_currentTransactionIDs = new Hashtable();

		// There can be separate contexts
		// Initialized with the default context, as ResetDefaultContext() uses.
		private Object m_currentContext = AbstractReversibleCommand.DEFAULT_CONTEXT;

		// BY CONTEXT Stacks of commands that can be undone wrt the current context. { Command }
		private Hashtable m_doneCommands = new Hashtable();   

		// BY CONTEXT Stacks of commands that can be redone wrt the current context. { Command }
		private Hashtable m_undoneCommands = new Hashtable();
		// --------------------------------------------------------------------

		// default constructor uses the default maximum stack size.
		public CommandManager()
			: this(DEFAULT_MAX_STACK_SIZE)
		{
		}

		// construct w/ the main control of the application
		public CommandManager(Control applicationMainControl)
			: this(DEFAULT_MAX_STACK_SIZE)
		{
			m_applicationMainControl = applicationMainControl;
		}

		// construct w/ maximum undo/redo stack size
		public CommandManager(int maxStackSize)
		{
			// Default maximum stack size
			m_maxStackSize = maxStackSize;

			// Command factory
			m_commands = new CommandsList(this);

			// executor factory
			m_commandExecutors = new Hashtable();

			// Register all the executors known at this level
			RegisterPredefinedCommandExecutors();
		}

		/// <summary>
		/// Registers the command executors for the predefined control types.
		/// </summary>
		private void RegisterPredefinedCommandExecutors()
		{
			// Order matters. Each registration goes to the front of the static list, and
			// NormalizedControlType takes the first type the instance derives from, so types
			// registered below are tried before those above. The timers, NotifyIcon, ToolBarButton
			// and MenuItem are not Controls, so their place relative to Control does not matter.
			RegisterCommandExecutor(typeof(System.Windows.Forms.Timer), new FormsTimerCommandExecutor()); 
			RegisterCommandExecutor(typeof(System.Timers.Timer), new SystemTimerCommandExecutor());

			RegisterCommandExecutor(typeof(ApplicationControl), new ApplicationCommandExecutor());

			RegisterCommandExecutor(typeof(SystemControl), new SystemCommandExecutor());

			RegisterCommandExecutor(typeof(ProgrammaticControl), new ProgrammaticCommandExecutor());

			RegisterCommandExecutor(typeof(DragDrop), new DragDropCommandExecutor());


			// The following are canned 'standard' controls.

			RegisterCommandExecutor(typeof(System.Windows.Forms.NotifyIcon), new NotifyIconCommandExecutor());

			RegisterCommandExecutor(typeof(ToolBarButton), new ToolBarButtonCommandExecutor());

			RegisterCommandExecutor(typeof(MenuItem), new MenuItemCommandExecutor());


			// ------------------------------------
			//  Primary registration
			//
			// Types registered later are checked first when normalizing a control type.
			// ------------------------------------

			RegisterCommandExecutor(typeof(System.Windows.Forms.Control), new ControlCommandExecutor());

			// Control is registered before every specific control type below, so it is tried last
			// and catches any control that matches nothing more specific.
			RegisterCommandExecutor(typeof(TextOption), new TextOptionCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.ScrollBar), new ScrollBarCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.LinkLabel), new LinkLabelCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.Panel), new PanelCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.TrackBar), new TrackBarCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.UserControl), new UserControlCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.Form), new FormCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.TreeView), new TreeViewCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.ListBox), new ListBoxCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.ListView), new ListViewCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.TextBoxBase), new TextBoxBaseCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.Button), new ButtonCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.RadioButton), new RadioButtonCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.CheckBox), new CheckBoxCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.ContextMenu), new ContextMenuCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.ToolBar), new ToolBarCommandExecutor());

			// Registered after TextBoxBase, so a RichTextBox gets its own executor while other
			// text boxes use the TextBoxBase one.
			RegisterCommandExecutor(typeof(System.Windows.Forms.RichTextBox), new RichTextBoxCommandExecutor());

			RegisterCommandExecutor(typeof(System.Windows.Forms.TabControl), new TabControlCommandExecutor());
		}

		// --------------------------------------------------------------------
		// Finalizer
		~CommandManager()
		{
			// Only managed state is released, and only when disposing, so this call does nothing.
			Dispose(false);
		}


		/// <summary>
		/// Dispose implementation of the IDisposable interface.
		/// For public use only, not for 'userActionListeners'
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters all control instances, clears the commands and disposes the executors.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{

			if (disposing)
			{
				// Create a copy of the list of of the keys.
				Array keys = Array.CreateInstance(typeof(object), CommandContextPairsForControl.Keys.Count);
				// We have to copy the control instances to an array to be able to remove them
				// during the time we are removing the control instances from the
				// list of pairs [control instance, command context close].
				CommandContextPairsForControl.Keys.CopyTo(keys, 0);
				// Loops over a copy because UnregisterControlInstance removes keys from the table;
				// enumerating the live keys while removing would throw.
				foreach (Object controlInstance in keys)
				{
					// Needs the executor for the control's type, so it must run before the
					// executors are cleared below.
					UnregisterControlInstance(controlInstance);
				}
				CommandContextPairsForControl.Clear();

				// Clear commands registry
				m_commands.Clear();

				// discard executors
				foreach (IDisposable executor in m_commandExecutors.Values)
				{
					// The foreach casts each executor to IDisposable, so every registered executor
					// has to implement it.
					executor.Dispose();
				}
				m_commandExecutors.Clear();
			}
		}

		#endregion -- Class members ------------------------------------------------------------------


		#region ICommandManager Members

		// --------------------------------------------------------------------
		//  Interface Implementation. -
		// --------------------------------------------------------------------

		#region -- Command management interface -----------------------------------------------------

		/// <summary>
		/// Access the collection of registered commands.
		/// </summary>
		public CommandsList Commands
		{
			get { return m_commands; }
		}
		#endregion -- Command management interface ---------------------------------------------------


		#region -- Associations Control instance/(command/context) management ------------------------

		/// <summary>
		/// The collection of command/context pairs by control instance.
		/// </summary>
		/// <remarks>
		///	For use by Command Executors
		/// </remarks>
		internal MultipleHashtable CommandContextPairsForControl
		{
			get { return m_commandContextPairsForControl; }
		}
		#endregion -- Associations Control instance/(command/context) management --------------------


		/// <summary>
		/// Removes all mention of a given control instance from its command executor
		/// and from the command/context pairs stored in the CommandManager.
		/// </summary>
		public void UnregisterControlInstance(object controlInstance)
		{
			// Fails the Require in GetCommandExecutor when no executor matches the control's type.
			// The executor is locked so its removal does not overlap other code that locks the
			// same executor.
			AbstractCommandExecutor commandExecutor = GetCommandExecutor(controlInstance);
			lock (commandExecutor)
			{
				commandExecutor.RemoveControl(controlInstance);
			}

			lock (CommandContextPairsForControl)
			{
				CommandContextPairsForControl.Remove(controlInstance);
			}
		}

		public void SubstituteControlInstance(Object initialControlInstance, Object newControlInstance)
		{
			// Same removal as UnregisterControlInstance, but each context is moved to the new
			// control and added to its command before the old key is dropped.
			AbstractCommandExecutor commandExecutor = GetCommandExecutor(initialControlInstance);
			lock (commandExecutor)
			{
				commandExecutor.RemoveControl(initialControlInstance);
			}

			lock (CommandContextPairsForControl)
			{
				foreach (CommandContextPair pair in (Object[])CommandContextPairsForControl[initialControlInstance])
				{
					pair.Context.ControlInstance = newControlInstance;
					pair.Command.InvocationContexts.Add(pair.Context);
				}

				CommandContextPairsForControl.Remove(initialControlInstance);
			}
		}

		/// <summary>
		/// Unlike SubstituteControlInstance, the old control stays with its executor and its key
		/// stays in the table, while the contexts under it now point at the new control.
		/// </summary>
		public void CloneControlInstance(Object initialControlInstance, Object newControlInstance)
		{
			lock (CommandContextPairsForControl)
			{
				// For each pair (command, context) associated to the control instance
				foreach (CommandContextPair pair in (Object[])CommandContextPairsForControl[initialControlInstance])
				{
					// Set the new control instance
					pair.Context.ControlInstance = newControlInstance;

					// Add the modified context to the list of context applicable for this command
					pair.Command.InvocationContexts.Add(pair.Context);
				}
			}
		}



		#region -- Queries --------------------------------------------------------------------------

		/// <summary>
		/// Gets the commands associated with a control instance for a given event type.
		/// </summary>
		/// <param name="controlInstance">reference to control instance from which to get associated commands.</param>
		/// <param name="eventType">type of event.</param>
		/// <returns>The commands associated with the control instance and the event type.</returns>
		public AbstractCommand[] GetCommands(Object controlInstance, Calbelia.CommandManagement.Events.AbstractEvents eventType)
		{
			// Returns an empty array when no pair of the control has this event type.
			ArrayList commandsForPairedControlInstance = new ArrayList();
			foreach (CommandContextPair pair in (Object[])CommandContextPairsForControl[controlInstance])
			{
				if (pair.Context.EventType == eventType)
				{
					commandsForPairedControlInstance.Add(pair.Command);
				}
			}

			AbstractCommand[] commands = new AbstractCommand[commandsForPairedControlInstance.Count];
			commandsForPairedControlInstance.CopyTo(commands);

			return commands;
		}

		/// <summary>
		/// Gets a registered command by its identifier, or null if there is none.
		/// </summary>
		public AbstractCommand GetCommand(string commandIdentifier)
		{
			// Checking Contains first makes an unknown identifier give null.
			if (!Commands.Contains(commandIdentifier))
				return null;

			return Commands[commandIdentifier];
		}

		// --------------------------------------------------------------------
		//  Operations: for command executors
		// --------------------------------------------------------------------


		//
		//	Executor Management
		//
		/// <summary>
		/// Registers a command executor for a normalized control type.
		/// </summary>
		public void RegisterCommandExecutor(Type normalizedControlType, AbstractCommandExecutor executor)
		{
			// The type list is static and shared by every CommandManager, while executors belong
			// to each instance. A type already listed keeps its place, so registering it again
			// does not move it to the front.
			if (!m_normalizedControlTypes.Contains(normalizedControlType))
			{
				// Most recently registered types are checked first.
				m_normalizedControlTypes.Insert(0, normalizedControlType);
			}

			// The first executor for a type wins; a later one for the same type is ignored and its
			// Manager is not set.
			if (!m_commandExecutors.Contains(normalizedControlType))
			{
				executor.Manager = this;
				m_commandExecutors.Add(normalizedControlType, executor);
			}
		}

		internal AbstractCommandExecutor GetCommandExecutor(object instance)
		{
			Type controlType = NormalizedControlType(instance);
			// Fails for an instance that no registered executor covers.
			Require.IsTrue(m_commandExecutors.Contains(controlType), "No command executor for:" + instance.ToString());
			Require.IsTrue(m_commandExecutors[controlType] is AbstractCommandExecutor, "Bad command executor for:" + instance.ToString());
			return (AbstractCommandExecutor)m_commandExecutors[controlType];
		}

		protected Type NormalizedControlType(object instance)
		{
			//trap Class passed into this.
			if (instance is Type)
				return (Type)instance;

			// First match in most-recent-first order; for example, a RichTextBox matches
			// RichTextBox before TextBoxBase and Control.
			foreach (Type normalizedControlType in m_normalizedControlTypes)
			{
				if (normalizedControlType.IsInstanceOfType(instance))
				{
					return normalizedControlType;
				}
			}
			// Only reached for an instance of no listed type. That type has no executor, so
			// GetCommandExecutor fails its Require.
			return instance.GetType();
		}

		public int DragHysteresis
		{
			get { return m_dragHysteresis; }
			set
			{
				// Zero or negative values fail the Require.
				Require.IsTrue(value > 0);
				m_dragHysteresis = value;
			}
		}

		public bool Disabled
		{
			get { return m_disabled; }
			set { m_disabled = value; }
		}
		#endregion -- Queries ------------------------------------------------------------------------


		#region -- Synchronizations / user updates / UI interaction ---------------------------------

		/// <summary>
		///	Updates the user interface, asynchronously when refresh-enabled
		///	asynchronous commands exist, synchronously otherwise.
		/// </summary>
		public void RefreshUserInterface()
		{
			// Disabled stops all three refresh entry points, so no control state changes while it
			// is set.
			if (Disabled)
				return;

			// When any refresh-enabled asynchronous command exists, the refresh is posted instead,
			// so the caller does not wait for the UI thread.
			if (m_commands.RefreshUIAsynchronousCommandsCount > 0)
			{
				RefreshUserInterfaceAsynchronous();
				return;
			}

			RefreshUserInterfaceSynchronous();
		}

		/// <summary>
		///	Updates the user interface on the thread of the main control and waits for it.
		/// </summary>
		public void RefreshUserInterfaceSynchronous()
		{
			if (Disabled)
				return;

			// Invoke and BeginInvoke need a window handle, so the refresh is skipped until the
			// main control's handle is created.
			if (m_applicationMainControl == null || !m_applicationMainControl.IsHandleCreated)
				return;

			// Controls must be changed on the thread that created them. Invoke runs the refresh
			// there and blocks until it ends.
			if (m_applicationMainControl.InvokeRequired)
			{
				m_applicationMainControl.Invoke(new Delegates.Void(DoRefreshUserInterface), null);
				return;
			}

			DoRefreshUserInterface();
		}

		/// <summary>
		///	Posts an update of the user interface to the thread of the main control.
		/// </summary>
		public void RefreshUserInterfaceAsynchronous()
		{
			if (Disabled)
				return;

			if (m_applicationMainControl == null || !m_applicationMainControl.IsHandleCreated)
				return;

			// BeginInvoke queues even when called on the UI thread, so the refresh always runs
			// later from the message loop.
			m_applicationMainControl.BeginInvoke(new Delegates.Void(DoRefreshUserInterface), null);
		}

		/// <summary>
		///	This is one of the few methods that access
		///	the control / GUI directly.
		///	
		///	When commands change, and reflect us changing,
		///	this is our opportunity to notify the user.
		/// </summary>
		// view synchronization -/user notification / control state refreshment.
		private void DoRefreshUserInterface()
		{
			ControlState state;
			// The table lock is held for the whole pass. GetControlState takes the same lock
			// again, which Monitor allows on the same thread.
			lock (CommandContextPairsForControl)
			{
				foreach (object control in CommandContextPairsForControl.Keys)
				{
					state = GetControlState(control);
					RefreshControl(control, state);
				}
			}
		}
		/// <summary> Computes the state of a control from its command/context pairs. </summary>
		private ControlState GetControlState(object control)
		{
			// Flags are ORed over the pairs, so one visible or enabled context makes the control
			// visible or enabled. Text, tooltip, image and colour come from the last enabled pair,
			// and the defaults from the last disabled one. Example: pair 1 enabled with Text "A"
			// and pair 2 disabled with DefaultText "B" give Text "A" and DefaultText "B", and "A"
			// is shown.
			ControlState state = new ControlState();
			bool runnable;
			bool enabled;

			lock (CommandContextPairsForControl)
			{
				foreach (CommandContextPair pair in (Object[])CommandContextPairsForControl[control])
				{
					runnable = pair.Command.Runnable;
					state.Visible |= pair.Context.Visible(runnable);
					enabled = pair.Context.Enabled(runnable);
					state.Enabled |= enabled;
					state.Marked |= pair.Context.Marked(runnable);
					state.AllowDrop |= pair.Context.AllowDrop(runnable);

					// If no pair is enabled, ToolTip keeps its empty-string start, which
					// RefreshControl still passes to SetToolTip.
					if (enabled)
					{
						state.ToolTip = pair.Context.ToolTip;
						// A null from both the context and the command leaves ToolTip null, so
						// RefreshControl skips it.
						if (state.ToolTip == null)
							state.ToolTip = pair.Command.ToolTip;

						state.Text = pair.Context.Text;
						if (state.Text == null)
							state.Text = pair.Command.Text;

						state.ImageIndex = pair.Context.ImageIndex;

						state.Color = pair.Context.Color;
					}
					else
					{
						state.DefaultText = pair.Context.DefaultText;
						if (state.DefaultText == null)
							state.DefaultText = pair.Command.DefaultText;

						state.DefaultImageIndex = pair.Context.DefaultImageIndex;

						state.DefaultColor = pair.Context.DefaultColor;
					}
				}
			}

			return state;
		}


		private delegate void RefreshControlHandler(object control, ControlState state);
		/// <summary>
		/// State of a control computed for a GUI-state-update.
		/// </summary>
		private class ControlState
		{
			public bool Enabled = false;
			public bool Visible = false;
			public bool Marked = false;
			public bool AllowDrop = false;
			public string ToolTip = string.Empty;
			public string Text = null;
			public string DefaultText = null;
			public int ImageIndex = CommandManager.NO_IMAGE;
			public int DefaultImageIndex = CommandManager.NO_IMAGE;
			public Color Color = Color.Empty;
			public Color DefaultColor = Color.Empty;
		}

		/// <summary>
		/// Hash code provider that uses the remote hash code of remote objects. As the comparer, it
		/// tells keys apart by Equals (controls are not IComparable).
		/// </summary>
		private class HashCodeProvider : IHashCodeProvider, IComparer
		{
			public int Compare(object a, object b)
			{
				return object.Equals(a, b) ? 0 : 1;
			}

			/// <summary>
			/// Transparent proxies hash by their remote hash code, so the proxy's own GetHashCode
			/// is not used for them.
			/// </summary>
			public int GetHashCode(object obj)
			{
				if (!(obj is IRemoteObject))
					return obj.GetHashCode();

				return ((IRemoteObject)obj).GetRemoteHashCode();
			}
		}


		private void RefreshControl(object control, ControlState state)
		{
			// Visible has to be updated first in order to be able to invoke
			// the Enabled just after.
			AbstractCommandExecutor commandExecutor = GetCommandExecutor(control);
			commandExecutor.SetVisible(control, state.Visible);
			commandExecutor.Enable(control, state.Enabled);
			commandExecutor.Mark(control, state.Marked);
			commandExecutor.AllowDrop(control, state.AllowDrop);

			// Null means leave the tooltip as it is; an empty string is still applied.
			if (state.ToolTip != null)
			{
				commandExecutor.SetToolTip(control, state.ToolTip);
			}

			// When both texts are null, the control keeps its current text.
			if (state.Text != null)
			{
				commandExecutor.SetText(control, state.Text);
			}
			else if (state.DefaultText != null)
			{
				commandExecutor.SetText(control, state.DefaultText);
			}

			// NO_IMAGE (-1) means leave the image as it is.
			if (state.ImageIndex != NO_IMAGE)
			{
				commandExecutor.SetImageIndex(control, state.ImageIndex);
			}
			else if (state.DefaultImageIndex != NO_IMAGE)
			{
				commandExecutor.SetImageIndex(control, state.DefaultImageIndex);
			}

			// Color.Empty means leave the colour as it is.
			if (state.Color != Color.Empty)
			{
				commandExecutor.SetColor(control, state.Color);
			}
			else if (state.DefaultColor != Color.Empty)
			{
				commandExecutor.SetColor(control, state.DefaultColor);
			}
		}
		#endregion -- Synchronizations / user updates / UI interaction -------------------------------


		#region -- Initialization process support ---------------------------------------------------

		public Control ApplicationMainControl
		{
			get { return m_applicationMainControl; }
			set
			{
				m_applicationMainControl = value;
			}
		}
		#endregion -- Initialization process support -------------------------------------------------


		#region -- Duration / Lifetime --------------------------------------------------------------

		/// <summary>
		///	Initiates modality.
		/// </summary>
		public void StartCommandExecution(AbstractCommand command)
		{
			ChangeCursorDuringExecutionOf(command);
		}


		public void EndCommandExecution(AbstractCommand command)
		{
			RestoreCursorAfterExecutionOf(command);
		}

		private void ChangeCursorDuringExecutionOf(AbstractCommand command)
		{
			// Skipped when the wait cursor is already showing, so the saved cursor is never the
			// wait cursor itself.
			if ( ApplicationMainControl == null || 
				 ApplicationMainControl.Cursor == Cursors.WaitCursor ||
				 !command.ShowWaitingCursor )
			{
				return;
			}

			m_applicationDefaultCursor = ApplicationMainControl.Cursor;
			ApplicationMainControl.Cursor = Cursors.WaitCursor;
		}

		private void RestoreCursorAfterExecutionOf(AbstractCommand command)
		{
			if ( m_applicationMainControl == null ||
				 !command.ShowWaitingCursor )
			{
				return;
			}

			// Restores the saved cursor whether or not the matching Start call changed it.
			ApplicationMainControl.Cursor = m_applicationDefaultCursor;
		}
		#endregion -- Duration / Lifetime ------------------------------------------------------------

		#endregion ICommandManager Members ------------------------------------------------------------


		#region -- Context: for undo/redo management ------------------------------------------------

		public Object CurrentContext
		{
			get
			{
				return m_currentContext;
			}
			set
			{
				m_currentContext = value;
			}
		}

		public void ResetDefaultContext()
		{
			// Matches the initial CurrentContext by string equality; CurrentContext itself is not
			// changed.
			ResetContext(AbstractReversibleCommand.DEFAULT_CONTEXT);
		}

		/// <summary>
		///     Clear/Reset command stack for 
		///     all handled contexts.
		/// </summary>
		public void ResetAllContexts()
		{
			// Clearing the buffers changes no Hashtable entry, so enumerating its keys here does
			// not throw. The keys stay, so the contexts remain known afterwards.
			foreach (object context in m_doneCommands.Keys ) 
			{
				ClearDoneCommands(context);
			}

			foreach (object context in m_undoneCommands.Keys) 
			{
				ClearUndoneCommands(context);
			}
		}

		/// <summary>
		///     Reset command stack for target context.
		/// </summary>
		/// <param name="context">Identifies context.</param>
		public void ResetContext ( object context )
		{
			ClearDoneCommands(context);
			ClearUndoneCommands(context);
		}
		#endregion -- Context: for undo/redo management -----------------------------------------------


		#region -- Operation: undo/redo management ---------------------------------------------------

		// --------------------------------------------------------------------
		//  Operation: Undo-Redo management
		// --------------------------------------------------------------------

		// Returns true if there is at least one command in the list of things that can be undone.
		public bool CanUndoLastCommand()
		{
			// False for a context that never recorded a command, since no buffer exists for it
			// yet.
			return m_doneCommands[CurrentContext] != null 
				&& ((CircularBuffer)m_doneCommands[CurrentContext]).Count > 0;
		}

		#region -- queries

		/// <summary>
		///     Query last command done for current context.
		/// </summary>
		/// <returns>Last command done in current context.</returns>
		public AbstractReversibleCommand QueryLatestDoneCommand()
		{
			AbstractReversibleCommand lastCommand = null;
			try
			{
				// Any exception, such as the Require failing for a context with no recorded
				// command, is logged as a warning, and null is returned.
				lastCommand = QueryLatestDoneCommand(CurrentContext);
			}
			catch ( Exception e )
			{
				Log.Warning(e);
			}
			return lastCommand;
		}

		/// <summary>
		///     Query last command done on target context.
		/// </summary>
		/// <param name="context">Identifies context.</param>
		/// <returns>Last command done for target context.</returns>
		public AbstractReversibleCommand QueryLatestDoneCommand(object context)
		{
			// Fails only for a context that never recorded a command; a cleared buffer passes.
			Require.IsTrue( m_doneCommands[context] != null,
							"doneCommands stack does not exists for category " + context.ToString() );

			return (AbstractReversibleCommand)((CircularBuffer)m_doneCommands[context]).Peek();
		}
		#endregion -- queries.

		/// <summary>
		///    Undoes the latest commands of the current context that belong to the same transaction.
		/// </summary>
		internal void UndoLastCommand()
		{
			// Pops and undoes commands until one whose SameTransaction is false has been undone.
			// Example: with the done stack, top first, holding C3 (true), C2 (true) and C1
			// (false), all three are undone and C1 ends on top of the undone stack.
			bool sameTransaction = true;
			while (CanUndoLastCommand() && sameTransaction != false)
			{
				AbstractReversibleCommand command = RemoveLatestDoneCommand(CurrentContext);
				// If UndoCommand throws, the command has already left the done stack and is not
				// recorded as undone.
				command.UndoCommand();

				RecordUndoneCommand(command, CurrentContext);

				sameTransaction = command.SameTransaction;
			}
		}

		internal void ClearDoneCommands(object context)
		{
			if (m_doneCommands.ContainsKey(context))
				((CircularBuffer)m_doneCommands[context]).Clear();
		}

		internal void RecordDoneCommand(AbstractReversibleCommand command, object context)
		{
			if (!m_doneCommands.ContainsKey(context))
			{
				// Buffers are created on first use per context, each with the capacity given to
				// the constructor.
				m_doneCommands.Add(context, new CircularBuffer(m_maxStackSize));
			}

			((CircularBuffer)m_doneCommands[context]).Push(command.Clone());
		}

		internal AbstractReversibleCommand RemoveLatestDoneCommand(object context)
		{
			Require.IsTrue( m_doneCommands[context] != null,
							"doneCommands stack does not exists for context " + context.ToString() );

			return (AbstractReversibleCommand)((CircularBuffer)m_doneCommands[context]).Pop();
		}


		// Returns true if there is at least one command in the undone commands stack.
		public bool CanRedoLastCommand()
		{
			// Same rule as CanUndoLastCommand, applied to the undone Stack.
			return m_undoneCommands[CurrentContext] != null 
				&& ((Stack)m_undoneCommands[CurrentContext]).Count > 0;
		}


		#region -- queries

		// peek/pop w/ empty stack will throw.
		/// <summary>
		///    QueryLatestUnDoneCommand.
		/// </summary>
		public AbstractReversibleCommand QueryLatestUnDoneCommand()
		{
			// Unlike QueryLatestDoneCommand(), this does not catch, so a missing or empty stack
			// throws.
			return QueryLatestUndoneCommand(CurrentContext);
		}

		/// <summary>
		///    QueryLatestUndoneCommand.
		/// </summary>
		/// <param name="context">Context whose command we're querying.</param>
		public AbstractReversibleCommand QueryLatestUndoneCommand(object context)
		{
			Require.IsTrue( m_undoneCommands[context] != null,
							"undoneCommands stack does not exists for category " + context.ToString() );

			// Stack.Peek throws InvalidOperationException on an empty stack.
			return (AbstractReversibleCommand)((Stack)m_undoneCommands[context]).Peek();
		}
		#endregion -- queries.
		/// <summary>
		/// Redoes the top command, then continues while the next one on the undone stack has
		/// SameTransaction true. Continuing the undo example, C1, C2 and C3 are redone in that
		/// order.
		/// </summary>
		internal void RedoLastCommand()
		{
			bool sameTransaction = true;
			while (CanRedoLastCommand() && sameTransaction != false)
			{
				AbstractReversibleCommand command = RemoveLatestUndoneCommand(CurrentContext);
				command.RedoCommand();

				// Guards the Peek; when the stack is empty, the loop ends through
				// CanRedoLastCommand instead.
				if(CanRedoLastCommand() == true)
					sameTransaction = this.QueryLatestUndoneCommand(CurrentContext).SameTransaction;
			}
		}

		internal void ClearUndoneCommands(object context)
		{
			if (m_undoneCommands.ContainsKey(context))
				((Stack)m_undoneCommands[context]).Clear();
		}

		internal void RecordUndoneCommand(AbstractReversibleCommand command, object context)
		{
			if (!m_undoneCommands.ContainsKey(context))
			{
				// Undone stacks are unbounded, unlike the done buffers.
				m_undoneCommands.Add(context, new Stack());
			}

			((Stack)m_undoneCommands[context]).Push(command.Clone());
		}

		internal AbstractReversibleCommand RemoveLatestUndoneCommand(object context)
		{
			Require.IsTrue( m_undoneCommands[context] != null,
							"undoneCommands stack does not exists for category " + context.ToString() );

			// Pop on an empty Stack throws InvalidOperationException.
			return (AbstractReversibleCommand)((Stack)m_undoneCommands[context]).Pop();
		}
		#endregion -- Operation: undo/redo management -------------------------------------------------
	}

}
