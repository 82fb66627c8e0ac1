using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement.Executors
{
	//-------------------------------------------------
	/// <summary>
	/// This class should not be sealed.
	/// Any subclass should simply define:
	/// protected override void AttemptCommandExecution(object sender, EventArgs e);
	/// </summary>
	public class ListBoxCommandExecutor : ControlCommandExecutor
	{
		//-------------------------------------------------
		/// <summary>
		/// The Command Manager should have a copy of the CustomForms that need to be updated. 
		/// The CustomForm is of a particular object type. If the CustomForm is an instance of 
		/// an object required by this CommandExecutor do a checked cast.
		/// Use addEventHandler to connect a CommandManager event generating function callback to
		/// an event of the CustomForm control.
		/// </summary>
		protected override void LinkEventHandlerForControlEventPair(Object controlInstance,AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is ListBox);//assert is a ListBox

			// SelectedIndexChanged also fires when code sets the selection, and unlike the check
			// box there is no flag here to ignore it.
			if (eventType == ListBoxEvents.SelectedIndexChanged)
			{
				ListBox target = (ListBox)controlInstance;
			
				EventHandler handler = new EventHandler(OnSelectedIndexChanged);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.SelectedIndexChanged -= handler;
				// Remove then add, so linking twice still runs the command once per change.
				target.SelectedIndexChanged += handler;
			}
			else
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType);//let base class search for validtype
		}
		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance,AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is ListBox);//assert is a ListBox

			if (eventType == ListBoxEvents.SelectedIndexChanged)
			{
				ListBox target = (ListBox)controlInstance;
	
				EventHandler handler = new EventHandler(OnSelectedIndexChanged);
				
				// An equal delegate built here removes the handler added at link time.
				target.SelectedIndexChanged -= handler;
			}
			else
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);//let base class search for validtype
		}
		//-------------------------------------------------
		/// <summary>
		/// Some sort of execute command from the user.
		/// Backwards compatibility kludge to support the CommandManager framework
		/// Must be after AbstractCommandExecutor.addEventHandlerComponents
		/// is called.
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
		protected virtual void OnSelectedIndexChanged(object sender, System.EventArgs e) 
		{ 
			Require.IsTrue(sender is ListBox);
			// Also runs when the selection is cleared, which leaves SelectedIndex at -1.
			AttemptCommandExecution(sender,e, ListBoxEvents.SelectedIndexChanged);
		}//end OnSelectedIndexChanged

	}//end class ListBoxCommandExecutor
}//end namespace
