/*
 * Runs commands when individual buttons of a Windows Forms ToolBar are clicked, and maps command
 * state onto each button's Visible, Enabled, Pushed, ToolTipText, Text and ImageIndex. A
 * ToolBarButton raises no click of its own, so linking subscribes OnClick to the parent toolbar's
 * ButtonClick and records the button in linkedButtons. Unlinking drops that record and releases
 * the toolbar subscription once no linked button of that toolbar is left. OnClick passes the
 * clicked button, not the toolbar, to AttemptCommandExecution.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to Windows.Forms.ToolBarButton events
	/// </summary>
	public class ToolBarButtonCommandExecutor : AbstractCommandExecutor
	{
      // linked buttons mapped to the toolbar whose ButtonClick carries their handler
      private Hashtable linkedButtons = new Hashtable();

      protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
      {
         Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
         Require.IsTrue(controlInstance is ToolBarButton);

         if (eventType == ToolBarButtonEvents.Click)
         {
            ToolBarButton control = (ToolBarButton) controlInstance;
            ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(OnClick);
            // The button must already sit on a toolbar, since Parent is dereferenced here. One
            // toolbar shares a single ButtonClick subscription for all its buttons:
            // remove-then-add keeps it single, while the table gains one entry per button.
            // Example: linking A and B on toolbar T gives one subscription and the entries A→T and
            // B→T.
            control.Parent.ButtonClick -= handler;
            control.Parent.ButtonClick += handler;
            linkedButtons[control] = control.Parent;
            return;
         }

         Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
      }

      protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
      {
         Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
         Require.IsTrue(controlInstance is ToolBarButton);

         if (eventType == ToolBarButtonEvents.Click)
         {

            ToolBarButton control = (ToolBarButton) controlInstance;
            ToolBarButtonClickEventHandler handler = new ToolBarButtonClickEventHandler(OnClick);
            // Removes the shared toolbar subscription only when no other linked button remains
            // on the same toolbar.
            linkedButtons.Remove(control);
            // Continuing the example: unlinking A leaves B→T, so T keeps its subscription;
            // unlinking B then leaves no entry for T, and the handler is removed.
            if (!linkedButtons.ContainsValue(control.Parent))
               control.Parent.ButtonClick -= handler;
            return;
         }

         Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
      }

      public override void SetVisible(object controlInstance, bool visible)
      {
         Require.IsTrue(controlInstance is ToolBarButton);
         
         ToolBarButton toolBarButton = (ToolBarButton) controlInstance;
         toolBarButton.Visible = visible;

      }

      public override void Enable(object controlInstance, bool enable) 
      {
         Require.IsTrue(controlInstance is ToolBarButton);
      
         ToolBarButton toolBarButton = (ToolBarButton) controlInstance;	
         toolBarButton.Enabled = enable;
      }

      public override void Mark(object controlInstance, bool mark)
      {
         Require.IsTrue(controlInstance is ToolBarButton);
    
         ToolBarButton toolBarButton = (ToolBarButton) controlInstance;
         // A marked command shows its button in the pushed state.
         toolBarButton.Pushed = mark;

      }

      public override void AllowDrop(object controlInstance, bool allowDrop)
      {
         try
         {
            // Drop permission is set on the whole parent toolbar, so it applies to every button on
            // it. A failed cast or a missing parent is logged here, not thrown.
            ToolBarButton toolBarButton = (ToolBarButton) controlInstance;
            toolBarButton.Parent.AllowDrop = allowDrop;
         }
         catch(Exception ex)
         {
            Log.Error(ex);
         }
      }

      public override void SetToolTip(object controlInstance, string toolTip)
      {
         Require.IsTrue(controlInstance is ToolBarButton);
         
         ToolBarButton toolBarButton = (ToolBarButton) controlInstance;
         toolBarButton.ToolTipText = toolTip;
      }

      public override void SetText(object controlInstance, string text)
      {
         Require.IsTrue(controlInstance is ToolBarButton);
         
         ToolBarButton toolBarButton = (ToolBarButton) controlInstance;

			// buttons on a flat tool bar do not display text
			if(toolBarButton.Parent.Appearance == ToolBarAppearance.Flat)
				return;
         toolBarButton.Text = text;
      }

		public override void SetImageIndex(object controlInstance, int imageIndex)
		{
			Require.IsTrue(controlInstance is ToolBarButton);
         
			ToolBarButton toolBarButton = ((ToolBarButton) controlInstance);
			toolBarButton.ImageIndex = imageIndex;
		}

      /// <summary>
      /// Invoked when tool bar button is clicked; fires the event
      /// </summary>
      protected void OnClick(object sender, ToolBarButtonClickEventArgs e)
      {
         Require.IsTrue(sender is ToolBar);
         // The sender is the toolbar, and e.Button identifies which button was clicked; that
         // button is the control the command runs for. Clicks on unlinked buttons of a subscribed
         // toolbar arrive here too, since the subscription is per toolbar.
         AttemptCommandExecution(e.Button, e, ToolBarButtonEvents.Click);
      }
   }
}
