using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// This class should not be sealed.
	/// Any subclass should simply define:
	/// protected override void AttemptCommandExecution(object sender, EventArgs e);
	/// </summary>
	internal class LinkLabelCommandExecutor : ControlCommandExecutor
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
			// Null is rejected first so the type check below cannot fail on a null and hide which
			// rule was broken.
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is LinkLabel);//assert is actually a LinkLabel

			// LinkClicked fires for any link in the label; the event args say which link was used.
			if (eventType == LinkLabelEvents.LinkClicked)
			{
				LinkLabel target = (LinkLabel)controlInstance;
				LinkLabelLinkClickedEventHandler handler = new LinkLabelLinkClickedEventHandler(OnLinkClicked);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.LinkClicked -= handler;
				// Remove then add, so linking the same label twice still runs the command once per
				// click.
				target.LinkClicked += handler;
			}
			else
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType); //Check base class for default events.
		}
		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance,AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is LinkLabel);//assert is actually a LinkLabel

			if (eventType == LinkLabelEvents.LinkClicked)
			{
				LinkLabel target = (LinkLabel)controlInstance;
				LinkLabelLinkClickedEventHandler handler = new LinkLabelLinkClickedEventHandler(OnLinkClicked);

				// An equal delegate built here removes the handler added at link time.
				target.LinkClicked -= handler;
			}
			else
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}
		//-------------------------------------------------
		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
		{ 
			Require.IsTrue(sender is LinkLabel);
			AttemptCommandExecution(sender,e, LinkLabelEvents.LinkClicked);
		}//end OnLinkClicked
	}//end class LinkLabelCommandExecutor
}
