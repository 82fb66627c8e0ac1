/*
 * Runs commands when the drop-down arrow of a button on a Windows Forms ToolBar is pressed. Link
 * and Unlink accept only a ToolBar and only the DropDown event type, subscribing OnDropDown to the
 * toolbar's ButtonDropDown. The command is tied to the toolbar as a whole, not to one button.
 */
using System;

using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to Windows.Forms.ToolBar events
	/// </summary>
	public class ToolBarCommandExecutor : AbstractCommandExecutor
	{
      protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType) 
      {
         Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
         Require.IsTrue(controlInstance is ToolBar);

         if (eventType == ToolBarEvents.DropDown)
         {
            ToolBar control = (ToolBar) controlInstance;
            ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(OnDropDown);
            // Removing before adding keeps a single subscription on repeated links.
            control.ButtonDropDown -= handler;
            control.ButtonDropDown += handler;
            return;
         }

         Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
      }

      protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType) 
      {
         Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
         Require.IsTrue(controlInstance is ToolBar);

         if (eventType == ToolBarEvents.DropDown)
         {
            ToolBar control = (ToolBar) controlInstance;
            ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(OnDropDown);
            // Delegate equality on method and target lets this new delegate remove the one added
            // by link.
            control.ButtonDropDown -= handler;
            return;
         }

         Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
      }

      /// <summary>
      /// Invoked when ToolBar drop down occur
      /// </summary>
      protected void OnDropDown(object sender, ToolBarButtonClickEventArgs e)
      {
         Require.IsTrue(sender is ToolBar);
         // The control passed is the button's parent toolbar, so every drop-down button on that
         // toolbar triggers the same command; e still records which button it was.
         AttemptCommandExecution(e.Button.Parent, e, ToolBarEvents.DropDown);
      }
   }
}
