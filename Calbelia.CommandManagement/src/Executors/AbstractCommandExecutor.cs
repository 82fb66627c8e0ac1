using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Collections;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Base class for all demux from a UI action to a command execution.
	/// </summary>
	public abstract class AbstractCommandExecutor : IDisposable
	{
		[NonSerialized]
		protected static Log Log = new Log();

		//- to free unmanaged resources..
		~AbstractCommandExecutor()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose( false );
		}
		public void Dispose()
		{
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			Dispose( true );
			GC.SuppressFinalize( this );
		}
		/// <summary>
		/// The base holds nothing to release. Overrides should release managed state only when
		/// disposing is true, because the finalizer passes false.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
		}

		/// <summary>
		/// Must be set before any handled event arrives, since both AttemptCommandExecution
		/// overloads read Manager.Disabled without a null check.
		/// </summary>
		private CommandManager m_manager;
		public CommandManager Manager
		{
			get{ return m_manager; }
			set{ m_manager = value; }
		}
		/// <summary>
		/// Maps each ControlEventPair to every (command, context) pair registered for it; lookups
		/// read each value as object[].
		/// </summary>
		private MultipleHashtable m_commandContextPairsForControlEventPair = new MultipleHashtable();
		/// <summary>
		/// Fields of this hashtable is used in paralel structure of
		/// CommandManager.controlEventCommandsPair.
		/// </summary>
		protected MultipleHashtable CommandContextPairsForControlEventPair
		{
			get{ return m_commandContextPairsForControlEventPair; }
		}

		/// <summary>
		/// Here you play to protect your control against the garbage collector.
		/// <b>Don't miss it!</b>
		/// </summary>
		public void AddCommandContextPairForControlEventPair( object controlInstance,
			                                      AbstractEvents eventType,
			                                      AbstractCommand command,
			                                      ICommandInvocationContext context )
		{
			Require.IsNotNull( controlInstance, "controlInstance" );
			Require.IsNotNull( command, "command" );
			Require.IsNotNull( context, "context" );

			// Linking comes first, so an event type the subclass rejects fails before anything is
			// registered. Linking the same pair twice is harmless because subclasses detach before
			// attaching.
			LinkEventHandlerForControlEventPair( controlInstance, eventType );
			RegisterCommandContextPairForControlEventPair( controlInstance, eventType, command, context );
		}
		protected void RegisterCommandContextPairForControlEventPair( object controlInstance,
                                        AbstractEvents eventType,
                                        AbstractCommand command,
                                        ICommandInvocationContext context )
		{
			ControlEventPair key = ControlEventPair.Create( controlInstance, eventType );
			CommandContextPair commandContextPairForControlEventPair = new CommandContextPair( command, context );
			CommandContextPairsForControlEventPair.Add( key, commandContextPairForControlEventPair );
		}
		/// <summary>
		/// Removes the connection between a specific control and
		/// an event (and the associated commands).
		/// </summary>
		public void RemoveControl( object controlInstance )
		{
			// Leaves the control disabled with no tooltip; for an executor that doesn't override
			// these, both calls do nothing.
			this.Enable( controlInstance, false );
			this.SetToolTip( controlInstance, string.Empty );
			
			// Keys are copied out first so entries can be removed inside the loop without walking
			// the live key collection. Controls match by reference.
			Array keys = Array.CreateInstance( typeof(object), CommandContextPairsForControlEventPair.Keys.Count );
			CommandContextPairsForControlEventPair.Keys.CopyTo( keys, 0 );
			foreach( ControlEventPair key in keys )
			{
				if( key.Control == controlInstance )
				{
					UnlinkEventHandlerForControlEventPair( key.Control, key.EventType );
					CommandContextPairsForControlEventPair.Remove( key );
				}
			}
		}
		protected abstract void LinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType );
		protected abstract void UnlinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType );

		/// <summary>
		/// Returns commands associated for the control,
		/// or an empty array if there is not command associated.
		/// </summary>
		protected CommandContextPair[] GetCommandContextPairsForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			ControlEventPair key = ControlEventPair.Create( controlInstance, eventType );
			return GetCommandContextPairsForControlEventPair( key );
		}
		protected CommandContextPair[] GetCommandContextPairsForControlEventPair( ControlEventPair key )
		{
			bool containsKey = CommandContextPairsForControlEventPair.Contains( key );
			// A ToolBarButton may lack an entry and then gets an empty array; for any other
			// control a missing entry breaks the contract.
			Require.IsTrue( containsKey || (key.Control is ToolBarButton), "No command is associated to control:" + key.Control.ToString() +
										" for event:" + key.EventType.ToString() );
			
			if( !containsKey )
			{
				return new CommandContextPair[0];
			}

			// Copied into a typed array in the stored order, and that order decides which pair
			// wins in AttemptCommandExecution.
			CommandContextPair[] pairs = new CommandContextPair[
                                          ((object[])CommandContextPairsForControlEventPair[key]).Length 
			                                                   ];
			int i = 0;
			foreach( CommandContextPair pair in (object[])
				                      CommandContextPairsForControlEventPair[key] )
			{
				pairs[i] = pair;
				i++;
			}
			return pairs;
		}

		/// <summary>
		/// Looks at the (command,context) couple and executes the command
		/// if appropriate.
		/// </summary>
		private void AttemptCommandExecution( CommandContextPair[] commandContextPairs, object sender, EventArgs e )
		{
			Require.IsTrue( commandContextPairs.Length > 0 || sender is ToolBarButton,
				"No (command,context) associated to: " + sender.ToString() );

			bool commandExecuted = false;
			// Only the first pair whose context is activated and whose command is runnable runs;
			// later matches are skipped. An empty array runs nothing.
			for( int i = 0; (i < commandContextPairs.Length) && !commandExecuted; i++ )
			{
				if( commandContextPairs[i].Context.Activated( sender, e ) && 
					commandContextPairs[i].Command.Runnable )
				{
					// SetUp must precede ExecuteCommand so the command works with this context's
					// arguments.
					commandContextPairs[i].Command.SetUp( commandContextPairs[i].Context.CommandArgs );
					
                    object actualSender = sender;
                    // Commands receive the control behind a DragDrop, not the DragDrop itself.
                    if( sender is DragDrop )
                        actualSender = ((DragDrop)sender).AssociatedControl;
					commandContextPairs[i].Command.ExecuteCommand( actualSender ,e );
					commandExecuted = true;
				}
			}
		}
		protected void AttemptCommandExecution( object sender,
				EventArgs e,
				AbstractEvents eventValue)
		{
			// When the manager is disabled, events are dropped before the lookup, so not even the
			// missing-entry contract is checked.
			if (Manager.Disabled)
			{
				return;
			}

			CommandContextPair[] commands = GetCommandContextPairsForControlEventPair( sender, eventValue );
			AttemptCommandExecution( commands, sender, e );
		}
		protected void AttemptCommandExecution( ControlEventPair key,
												object sender,
												EventArgs e )
		{
			if (Manager.Disabled)
			{
				return;
			}

			CommandContextPair[] commands = GetCommandContextPairsForControlEventPair( key );
			AttemptCommandExecution( commands, sender, e );
		}

		/// <summary>
		/// Sets control visible.
		/// </summary>
		/// <param name="visible">enable or disable this control.</param>
		public virtual void SetVisible( object controlInstance, bool visible ){}
		/// <summary>
		/// Sets control enable/disable.
		/// </summary>
		/// <param name="enable">enable or disable this control.</param>
		public virtual void Enable( object controlInstance, bool enable ){}
		/// <summary>
		/// Sets control marked(more as a radio button for example,
		/// and not as an forbidden control).
		/// </summary>
		public virtual void Mark( object controlInstance, bool mark ){}
		/// <summary>
		/// The defaults do nothing, so an executor changes only the control state it overrides.
		/// </summary>
		public virtual void AllowDrop( object controlInstance, bool allowDrop ){}
		public virtual void SetToolTip( object controlInstance, string toolTip ){}
		public virtual void SetText( object controlInstance, string text ){}
		public virtual void SetImageIndex( object controlInstance, int imageIndex ){}
		public virtual void SetColor( object controlInstance, Color color ){}
		protected void SetMenuItemToolTip( object sender,
			AbstractEvents eventValue,
			EventArgs e )
		{
			CommandContextPair[] commands = GetCommandContextPairsForControlEventPair( sender, eventValue );
			// Here there is no ToolBarButton exception: at least one pair is required.
			Require.IsTrue( commands.Length > 0, "No (command,context) associated to: " + sender.ToString() );

			// Every status-bar target is cleared first, so a hint from an earlier item doesn't
			// linger when no pair applies now.
			for( int i = 0; i < commands.Length; i++ )
			{
				if( commands[i].Context.ToolTipTarget is StatusBarPanel )
				{
					((StatusBarPanel)commands[i].Context.ToolTipTarget).Text = string.Empty;
				}
			}

			bool matchingPairFound = false;
			// The first activated, runnable pair with a status-bar target writes its hint; pairs
			// targeting anything else are skipped without ending the search.
			for( int i = 0; (i < commands.Length) && !matchingPairFound; i++ )
			{
				CommandContextPair commandContextPair = commands[i];
				if( commandContextPair.Context.Activated( sender, e ) && 
					commandContextPair.Command.Runnable &&
					commandContextPair.Context.ToolTipTarget is StatusBarPanel )
				{
					string toolTip = commandContextPair.Context.ToolTip;
					// The context's tooltip overrides the command's; if both are null the panel
					// stays cleared.
					if( toolTip == null )
					{
						toolTip = commandContextPair.Command.ToolTip;
					}
					if( toolTip != null )
					{
						((StatusBarPanel)commandContextPair.Context.ToolTipTarget).Text = toolTip;
					}
					matchingPairFound = true;
				}
			}
		}


	} // Class

} // NameSpace
