namespace Calbelia.CommandManagement
{
	using System;
	using System.Windows.Forms;

	using Calbelia.CommandManagement;
	using Calbelia.CommandManagement.Events;
	using Calbelia.CommandManagement.Executors;
	using Calbelia.Collections;

	/// <summary>
	///	Provides command registration and invocation services to applications.
	///	Allows commands to be invoked within and accessed by the GUI.
	///	Maintains a set of associations that allow commands to transition
	///	their state in response to state changes in other commands
	///	or in the graphical user interface.
	/// </summary>
	public interface ICommandManager : 
		IDisposable
	{
		/// <summary>
		/// Drops all control registrations, commands and executors, then registers the predefined
		/// executors again; the instance remains usable.
		/// </summary>
		void Reset();

		// --------------------
		//  Commands collection
		// --------------------

		// The collection of commands.
		CommandsList Commands { get; }


		// ------------
		//  Associations
		// ------------

		void UnregisterControlInstance(Object controlInstance);
		/// <summary>
		/// Moves the contexts to the new control and drops the old one.
		/// </summary>
		void SubstituteControlInstance(Object initialControlInstance, Object newControlInstance);
		/// <summary>
		/// Points the contexts at the new control but keeps the old one registered.
		/// </summary>
		void CloneControlInstance(Object initialControlInstance, Object newControlInstance);


		// ---------------
		//  Query interface
		// ---------------


		/// <summary>
		/// Gets the commands associated with a control instance for an event type.
		/// </summary>
		/// <param name="controlInstance">Control instance</param>
		/// <param name="eventType">Event type</param>
		/// <returns>Method-specific command instances.</returns>
		AbstractCommand[] GetCommands(Object controlInstance, AbstractEvents eventType);
		/// <summary>
		/// Null for an unknown identifier.
		/// </summary>
		AbstractCommand GetCommand(string commandIdentifier);



		// --------
		//  For use by command executors
		// --------
		void RegisterCommandExecutor(Type normalizedControlType, AbstractCommandExecutor executor);


		// ---------------------
		//  Drag/Drop interface
		// ---------------------

		// Default drag drop parameters
		int DragHysteresis { get; }

		// Turn off/on the refreshment of the user interface.
		bool Disabled { get; set; }


		// -----------------------
		//  UI refreshment routines
		// -----------------------

		/// <summary>
		///	Updates the user interface to reflect command state changes.
		/// </summary>
		/// <remarks>
		///	Visit each association pairing.
		///	Update the associated control to reflect the
		///	current state of the command.
		/// </remarks>
		void RefreshUserInterface();

		/// <summary>
		/// Refresh the user interface synchronously.
		/// Force command text changes to be shown ;
		/// useful for long command execution.
		/// </summary>
		void RefreshUserInterfaceSynchronous();

		/// <summary>
		///	Updates the user interface to reflect command state changes.
		/// </summary>
		/// <remarks>
		///	Visit each association pairing.
		///	Update the associated control to reflect the
		///	current state of the command.
		///	
		///	This implementation is for asynchronous commands only.
		/// </remarks>
		void RefreshUserInterfaceAsynchronous();



		// ----------------------
		//  Initialization process
		// ----------------------

		/// <summary>
		///	Associates a main control of the application.
		/// </summary>
		/// 
		/// <remarks>
		///		We need to know the Main Control to know in which thread we are at any time.
		///		This is needed for proper context switching and proper end of commands.
		/// </remarks>
		System.Windows.Forms.Control ApplicationMainControl { get; set; }


		// ----------
		//  Durations
		// ----------

		/// <summary>
		///		Initiates modality
		/// </summary>
		void StartCommandExecution(AbstractCommand command);

		/// <summary>
		/// Restores the cursor saved by StartCommandExecution, so each call should pair with a
		/// Start for the same command.
		/// </summary>
		void EndCommandExecution(AbstractCommand command);


		// ---------------------------------
		// Context-specific undo/redo stacks
		// ---------------------------------

		object CurrentContext { get; set; }
		/// <summary>
		/// Clears the undo and redo stacks of the "DefaultContext" context without changing
		/// CurrentContext.
		/// </summary>
		void   ResetDefaultContext();
		void   ResetAllContexts();
		void   ResetContext ( object context );
		

		/// <summary>
		/// Both are false for a context that never recorded a command.
		/// </summary>
		bool CanUndoLastCommand();
		bool CanRedoLastCommand();

		// undo/redo query interface

		AbstractReversibleCommand QueryLatestDoneCommand();
		/// <summary>
		/// Fails its Require for a context that never recorded a command; the parameterless
		/// overload logs the failure and returns null instead.
		/// </summary>
		AbstractReversibleCommand QueryLatestDoneCommand( object context );
		AbstractReversibleCommand QueryLatestUnDoneCommand();
		/// <summary>
		/// Neither undone query catches, so both throw on a missing or empty stack.
		/// </summary>
		AbstractReversibleCommand QueryLatestUndoneCommand( object context );
	}
}
