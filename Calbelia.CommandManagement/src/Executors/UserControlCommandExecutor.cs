/*
 * Lets UserControl instances take part in command handling through the general control executor.
 * It adds only a type check to link and unlink, and turns enable and visibility changes into
 * no-ops.
 */
using System;

using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to Windows.Forms.UserControl events
	/// </summary>
	public class UserControlCommandExecutor : ControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is UserControl);

			// No UserControl-specific events are handled here; every event type goes to
			// ControlCommandExecutor.
			base.LinkEventHandlerForControlEventPair (controlInstance, eventType);
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is UserControl);

			base.UnlinkEventHandlerForControlEventPair (controlInstance, eventType);
		}

      public override void Enable(object controlInstance, bool enable)
      {
         // user controls are always visible and enabled
      }

      /// <summary>
      /// Visibility requests are ignored, so the command's visible state never hides the control.
      /// </summary>
      public override void SetVisible(object controlInstance, bool visible) { }
   }
}
