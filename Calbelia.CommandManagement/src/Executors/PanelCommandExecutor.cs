/*
 * Restricts command linking to Panel controls. Both overrides require a non-null Panel and then
 * hand every event type to ControlCommandExecutor unchanged, adding no Panel-specific events or
 * setters.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Command Executor for Panels
    /// </summary>
    public class PanelCommandExecutor : ControlCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is Panel);

            // All event types, known or not, are decided by the base class; this override only
            // narrows the accepted instance type.
            base.LinkEventHandlerForControlEventPair(controlInstance, eventType);

        }
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is Panel);

            base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);

        }
    }
}
#pragma warning restore 1591
