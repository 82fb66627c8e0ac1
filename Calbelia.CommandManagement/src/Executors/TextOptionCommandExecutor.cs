/*
 * Runs commands from the Click event of TextOption objects and maps command state onto their
 * Visible and Enabled properties. Link and Unlink support only Click; any other event type fails a
 * Require check. OnClick sends the clicked TextOption as the control to AttemptCommandExecution.
 */
using System;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to TextOption events
	/// </summary>
	public class TextOptionCommandExecutor : AbstractCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TextOption);

			TextOption control = (TextOption) controlInstance;

			EventHandler handler = null;

			if (eventType == TextOptionEvents.Click)
			{
			   handler = new EventHandler(OnClick);
            
            // Removing before adding keeps one Click subscription when the same option is linked
            // more than once.
            control.Click -= handler;
            control.Click += handler;
            return;
            
			}

			Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TextOption);

			TextOption control = (TextOption) controlInstance;
			EventHandler handler = null;
			if (eventType == TextOptionEvents.Click)
			{
            handler = new EventHandler(OnClick);
            // Unsubscribing works with this new delegate because delegates over the same method
            // and target compare equal.
            control.Click -= handler;
				return;
			}

			Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}

      public override void SetVisible(object controlInstance, bool visible)
      {
         // There is no separate null check here: a null instance fails the type test, since is
         // yields false for null.
         Require.IsTrue(controlInstance is TextOption);
         
         TextOption option = (TextOption) controlInstance;
         option.Visible = visible;

      }

      public override void Enable(object controlInstance, bool enable)
      {
         Require.IsTrue(controlInstance is TextOption);
         
         TextOption option = (TextOption) controlInstance;
         // The caller's enable flag is copied directly onto the option, with no extra rule applied
         // here.
         option.Enabled = enable;
      }

      protected virtual void OnClick(object sender, EventArgs e)
      {
         Require.IsTrue(sender is TextOption);
         AttemptCommandExecution(sender, e, TextOptionEvents.Click);
      }
   }
}
