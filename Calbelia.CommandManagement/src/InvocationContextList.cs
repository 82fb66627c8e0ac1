using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This class holds ICommandInvocationContexts.
	/// </summary>
	public class InvocationContextList
	{		
		/// <summary>
		/// The owning command, through whose Manager every pair is registered.
		/// </summary>
		private AbstractCommand m_command;								// the command 
		
		/// <summary>
		/// Constructs and initializes this class.
		/// </summary>
		/// <param name="command">The command that owns the contexts</param>
		internal InvocationContextList(AbstractCommand command)
		{									
			m_command = command;	
		}

		/// <summary>
		/// Add a command/context pair with the command manager.  This is simply a convience function for tieing
		/// a command to a control.  The control is expected to be a low-level element like a button, or a textbox.
		/// Any control that can be clicked etc...
		/// </summary>
		/// <param name="controlInstance">The control the command is tied to</param>
		/// <param name="eventType">The type of event that invokes the command</param>
		public void Add(object controlInstance, AbstractEvents eventType)
		{
			object controlInst = controlInstance;
						
			// Drag-and-drop events need the control wrapped in DragDrop, and the control must be a
			// Windows Forms Control or the Require check fails.
			if( eventType is DragDropEvents)
			{
				Require.IsTrue(controlInstance is System.Windows.Forms.Control, "For D&D, " + controlInstance + " must be of type Control");
				controlInst = new DragDrop(controlInstance as System.Windows.Forms.Control);
			}

			Add(new DefaultCommandInvocationContext(controlInst, eventType));
		}

		/// <summary>
		/// Add a command/context pair with the command manager.
		/// </summary>
		/// <param name="context">The icommand context that defines environment in which the owner command is made active</param>
		public void Add(ICommandInvocationContext context)
		{					
			// Wrapping is skipped when the instance is already a DragDrop, so a context built by
			// the other Add overload is not wrapped twice.
			if(context.EventType is DragDropEvents && !(context.ControlInstance is DragDrop))
			{
				Require.IsTrue(context.ControlInstance is System.Windows.Forms.Control, "For D&D, " + context.ControlInstance + " must be of type Control");
				// This replaces ControlInstance on the caller's context object, and it must happen
				// before recording so the pair and the executor both key on the wrapper.
				context.ControlInstance = new DragDrop(context.ControlInstance as System.Windows.Forms.Control);
			}
						
			// The pair is recorded in the manager's map before the executor is found and given the
			// pair.
			RecordCommandContextPair(context);
			
			m_command.Manager.GetCommandExecutor(context.ControlInstance).AddCommandContextPairForControlEventPair(context.ControlInstance,
				context.EventType, m_command, context);
		}

		/// <summary>
		/// Record control to a pair.
		/// </summary>
		/// <param name="context">The context to record</param>
		protected void RecordCommandContextPair(ICommandInvocationContext context)
		{			
			// Each call adds a new pair, so adding the same context twice registers it twice.
			m_command.Manager.CommandContextPairsForControl.Add(context.ControlInstance, new CommandContextPair(m_command, context));			
		}
	}
}
