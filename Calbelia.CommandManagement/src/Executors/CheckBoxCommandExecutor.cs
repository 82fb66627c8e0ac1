using System;
using System.Diagnostics;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement.Executors
{
	//-------------------------------------------------
	/// <summary>
	/// This class should not be sealed.
	/// Any subclass should simply define:
	/// protected override void AttemptCommandExecution( EventArgs e);
	/// </summary>
	public class CheckBoxCommandExecutor : ControlCommandExecutor
	{
		/// <summary>
		/// Set only while this executor changes the check box itself, so the CheckedChanged that
		/// follows is not taken as a user action. It is shared by every check box this executor
		/// serves.
		/// </summary>
		private bool m_programmaticChange = false;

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
			Require.IsTrue(controlInstance is CheckBox);//assert is a CheckBox

			if (eventType == CheckBoxEvents.CheckedChanged)
			{
				CheckBox target = (CheckBox) controlInstance;
				// A new delegate for the same method on the same instance equals the one already
				// attached, which is what lets the removal below find it.
				EventHandler handler = new EventHandler(OnCheckedChanged);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.CheckedChanged -= handler;
				// Removing before adding keeps exactly one subscription even if this pair is
				// linked twice, so one click runs the command once.
				target.CheckedChanged += handler;
			}
			else
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType); //Check base class for default events.
		}
		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance is CheckBox); //assert is a CheckBox

			if (eventType == CheckBoxEvents.CheckedChanged)
			{
				CheckBox target = (CheckBox) controlInstance;
				// An equal delegate built here detaches the handler added at link time; removing
				// one that was never added does nothing.
				EventHandler handler = new EventHandler(OnCheckedChanged);

				target.CheckedChanged -= handler;
			}
			else
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}
		//--------------------------------------------------------
		public override void SetVisible(object controlInstance, bool visible)
		{
			Require.IsTrue(controlInstance is CheckBox);
			CheckBox target = (CheckBox)controlInstance;
			Trace.Assert(target!=null); //This assertion should always be true.

			// Request the object to set its visibility state.
			m_programmaticChange = true;
			target.Visible = visible; 
			// Not reset in a finally block, so an exception from the setter leaves user changes
			// ignored until the next Mark or SetVisible.
			m_programmaticChange = false;
		}//end SetVisible

		//--------------------------------------------------------
		public override void Mark(object controlInstance, bool mark)
		{
			Require.IsTrue(controlInstance is CheckBox);
			CheckBox target = (CheckBox)controlInstance;
			Trace.Assert(target!=null); //This assertion should always be true.

			// Request the object to set its checked state.
			m_programmaticChange = true;
			// Setting Checked raises CheckedChanged at once on this thread, while the flag is
			// still set, so the handler returns early.
			target.Checked = mark; 
			m_programmaticChange = false;
		}//end Mark
		//-------------------------------------------------
		/// <summary>
		/// Some sort of execute command from the user.
		/// Backwards compatiblity kludge to support the CommandManager framework
		/// Must be after AbstractCommandExecutor.addEventHandlerComponents
		/// is called.
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
		protected virtual void OnCheckedChanged(object sender, System.EventArgs e) 
		{ 
			Require.IsTrue(sender is CheckBox);

			// Drops events caused by Mark or SetVisible so a command that sets the check state
			// does not run itself again.
			if (m_programmaticChange) return;

			AttemptCommandExecution(sender,e, CheckBoxEvents.CheckedChanged);
		}//end OnCheckedChanged
	}//end class CheckBoxCommandExecutor
}//end namespace
