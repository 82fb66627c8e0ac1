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
	public class ContextMenuCommandExecutor : AbstractCommandExecutor
	{
		/// <summary>
		/// Never set anywhere in this class, so OnPopup always goes on to run the command.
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
		protected override void LinkEventHandlerForControlEventPair(Object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance is ContextMenu);//assert is aContextMenu

			// Popup is the only supported event; any other raises an ArgumentException instead of
			// falling back to a base class.
			if (eventType==ContextMenuEvents.Popup)
			{
				ContextMenu target = (ContextMenu) controlInstance;

				EventHandler handler = new EventHandler(OnPopup);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.Popup -= handler;
				// Remove then add, so linking the same menu twice still runs the command once per
				// popup.
				target.Popup += handler;
			}
			else
				Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}//end LinkEventHandlerForControlEventPair
		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance,AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance is ContextMenu );//assert is aContextMenu

			if (eventType == ContextMenuEvents.Popup)
			{
				ContextMenu target = (ContextMenu) controlInstance;

				EventHandler handler = new EventHandler(OnPopup);

				target.Popup -= handler;
			}
			else
				Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}
		//--------------------------------------------------------
		public override void SetVisible(object controlInstance, bool visible)
		{
			// A context menu has no visible or enabled state to set here, so these requests are
			// accepted and ignored.
			Require.IsTrue(controlInstance is ContextMenu);
			//do nothing
		}//end SetVisible

		//--------------------------------------------------------
		public override void Enable(object controlInstance, bool enable)
		{
			Require.IsTrue(controlInstance is ContextMenu);
			//do nothing
		}//end Enable

		//---------------------------------------------------------
		public sealed override void AllowDrop(object controlInstance, bool allowDrop)
		{ 
			// Sealed so subclasses cannot give drop behaviour to a menu.
			Require.IsTrue(controlInstance is ContextMenu);
			//do nothing
		}
		//-------------------------------------------------
		/// <summary>
		/// Some sort of execute command from the user.
		/// Backwards compatiblity kludge to support the CommandManager framework
		/// Must be after AbstractCommandExecutor.addEventHandlerComponents
		/// is called.
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
		protected virtual void OnPopup(object sender, System.EventArgs e) 
		{ 
			Require.IsTrue(sender is ContextMenu);

			if (m_programmaticChange) return;

			AttemptCommandExecution(sender,e, ContextMenuEvents.Popup);
		}//end OnPopup
	}//end class ContextMenuCommandExecutor
}//end namespace
