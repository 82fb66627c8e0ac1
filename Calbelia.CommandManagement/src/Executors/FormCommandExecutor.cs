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
	public class FormCommandExecutor : ControlCommandExecutor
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
			Require.IsTrue(controlInstance is Form);  //assert is a form

			// Each form event gets its own handler method, so AttemptCommandExecution knows which
			// event fired; unlisted events go to the base class.
			if (eventType == FormEvents.Activated)
			{
				Form target = (Form)controlInstance;

				EventHandler handler = new EventHandler(OnActivated);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.Activated -= handler;
				target.Activated += handler;
			}
			else if (eventType == FormEvents.Closed)
			{
				Form target = (Form)controlInstance;

				EventHandler handler = new EventHandler(OnClosed);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.Closed -= handler;
				// Closed and Closing are the older Form events; Unlink must remove these same
				// ones.
				target.Closed += handler;
			}
			else if (eventType == FormEvents.Closing)
			{
				Form target = (Form)controlInstance;

				// Closing passes CancelEventArgs, so a command run from it can set Cancel and keep
				// the form open.
				System.ComponentModel.CancelEventHandler handler = new System.ComponentModel.CancelEventHandler(OnClosing);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.Closing -= handler;
				target.Closing += handler;
			}
			else if (eventType == FormEvents.Load)
			{
				Form target = (Form)controlInstance;

				EventHandler handler = new EventHandler(OnLoad);

				//Since we are going to support multiple objects, duplicate entries are evil, so remove
				//any event connections that could already be in place.
				target.Load -= handler;
				// Load fires once, the first time the form is shown, so linking after that has no
				// effect until a new form is used.
				target.Load += handler;
			}
			else
				base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
		}
		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance,AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is Form);  //assert is a form

			if (eventType == FormEvents.Activated)
			{
				Form target = (Form)controlInstance;

				EventHandler handler = new EventHandler(OnActivated);

				// Every link branch needs an unlink branch with the same event and method, or the
				// handler stays attached to the form.
				target.Activated -= handler;
			}
			else if (eventType == FormEvents.Closing)
			{
				Form target = (Form)controlInstance;

				System.ComponentModel.CancelEventHandler handler = new System.ComponentModel.CancelEventHandler(OnClosing);

				target.Closing -= handler;
			}
			else if (eventType == FormEvents.Closed)
			{
				Form target = (Form)controlInstance;

				EventHandler handler = new EventHandler(OnClosed);

				target.Closed -= handler;
			}
			else if (eventType == FormEvents.Load)
			{
				Form target = (Form)controlInstance;

				EventHandler handler = new EventHandler(OnLoad);

				target.Load -= handler;
			}
			else
				base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);

		}
		//--------------------------------------------------------
		public sealed override void SetVisible(object controlInstance, bool visible)
		{
			// A form's visibility is left to the form itself, and subclasses cannot change that.
			Require.IsTrue(controlInstance is Form );
			// No-Op
		}//end SetVisible

		//--------------------------------------------------------
		public override void Enable(object controlInstance, bool enable)
		{
			// No-Op
		}//end Enable

		//-------------------------------------------------
		/// <summary>
		/// Some sort of execute command from the user.
		/// Backwards compatibility kludge to support the CommandManager framework
		/// Must be after AbstractCommandExecutor.addEventHandlerComponents
		/// is called.
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
		protected virtual void OnActivated(object sender, System.EventArgs e) 
		{ 
			Require.IsTrue(sender is Form);
			// Activated fires each time the form gains focus, so the command can run many times
			// over the form's life.
			AttemptCommandExecution(sender,e, FormEvents.Activated);		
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
		protected virtual void OnClosed(object sender, System.EventArgs e) 
		{    
			Require.IsTrue(sender is Form);
			AttemptCommandExecution(sender,e, FormEvents.Closed);		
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
		protected virtual void OnClosing(object sender, System.ComponentModel.CancelEventArgs e) 
		{    
			Require.IsTrue(sender is Form);
			// Commands run before the form closes, while e.Cancel can still stop it.
			AttemptCommandExecution(sender,e, FormEvents.Closing);		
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
		protected virtual void OnLoad(object sender, System.EventArgs e) 
		{    
			Require.IsTrue(sender is Form);
			AttemptCommandExecution(sender,e, FormEvents.Load);		
		}
	}//end class FormCommandExecutor

}//end namespace
