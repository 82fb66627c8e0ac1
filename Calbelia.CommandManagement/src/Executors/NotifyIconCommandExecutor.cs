/*
 * Routes NotifyIcon events into command execution. Link and Unlink handle five event types (Click,
 * DoubleClick, MouseDown, MouseUp and MouseMove), each with its own handler. Any other type is
 * rejected through a failing Require, since there is no base executor to defer to. Every handler
 * checks that the sender is a NotifyIcon and hands the sender, its arguments and the matching
 * NotifyIconEvents value to AttemptCommandExecution. SetVisible and SetText write straight through
 * to the icon's Visible and Text properties.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Command Executor for NotifyIcons
    /// </summary>
    public class NotifyIconCommandExecutor : AbstractCommandExecutor
    {
        /// <summary>
        /// Requires a non-null NotifyIcon. The null check comes first, so a null is named with
        /// ArgumentNullException rather than failing the type test.
        /// </summary>
        protected override void LinkEventHandlerForControlEventPair(object notifyIconInstance, AbstractEvents eventType)
        {
            Require.IsTrue(notifyIconInstance != null, "notifyIconInstance", typeof(ArgumentNullException));
            Require.IsTrue(notifyIconInstance is NotifyIcon);

            NotifyIcon ni = (NotifyIcon)notifyIconInstance;
            if (eventType == NotifyIconEvents.Click)
            {
                EventHandler cb = new EventHandler(OnClick);
                // Detaching the equal delegate first means repeated Link calls for the same icon
                // and event keep exactly one subscription, so a click attempts the command once.
                ni.Click -= cb;
                ni.Click += cb;
            }
            else if (eventType == NotifyIconEvents.DoubleClick)
            {
                EventHandler cb = new EventHandler(OnDoubleClick);
                ni.DoubleClick -= cb;
                ni.DoubleClick += cb;
            }
            else if (eventType == NotifyIconEvents.MouseDown)
            {
                // The three mouse event types use MouseEventHandler, so their handlers receive
                // MouseEventArgs with the button and position, which AttemptCommandExecution gets
                // as e.
                MouseEventHandler cb = new MouseEventHandler(OnMouseDown);
                ni.MouseDown -= cb;
                ni.MouseDown += cb;
            }
            else if (eventType == NotifyIconEvents.MouseUp)
            {
                MouseEventHandler cb = new MouseEventHandler(OnMouseUp);
                ni.MouseUp -= cb;
                ni.MouseUp += cb;
            }
            else if (eventType == NotifyIconEvents.MouseMove)
            {
                MouseEventHandler cb = new MouseEventHandler(OnMouseMove);
                ni.MouseMove -= cb;
                ni.MouseMove += cb;
            }
            else
            {
                // Any event type outside the five above fails the contract check with
                // ArgumentException named and the event type's text in the message.
                Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }
        /// <summary>
        /// Handles the same five event types as Link, in a different branch order that has no
        /// effect because the comparisons are exclusive. Each branch removes a delegate equal to
        /// the one Link added.
        /// </summary>
        protected override void UnlinkEventHandlerForControlEventPair(object notifyIconInstance, AbstractEvents eventType)
        {
            Require.IsTrue(notifyIconInstance != null, "notifyIconInstance", typeof(ArgumentNullException));
            Require.IsTrue(notifyIconInstance is NotifyIcon);

            NotifyIcon ni = (NotifyIcon)notifyIconInstance;
            if (eventType == NotifyIconEvents.Click)
            {
                EventHandler cb = new EventHandler(OnClick);
                ni.Click -= cb;
            }
            else if (eventType == NotifyIconEvents.DoubleClick)
            {
                EventHandler cb = new EventHandler(OnDoubleClick);
                ni.DoubleClick -= cb;
            }
            else if (eventType == NotifyIconEvents.MouseDown)
            {
                MouseEventHandler cb = new MouseEventHandler(OnMouseDown);
                ni.MouseDown -= cb;
            }
            else if (eventType == NotifyIconEvents.MouseMove)
            {
                MouseEventHandler cb = new MouseEventHandler(OnMouseMove);
                ni.MouseMove -= cb;
            }
            else if (eventType == NotifyIconEvents.MouseUp)
            {
                MouseEventHandler cb = new MouseEventHandler(OnMouseUp);
                ni.MouseUp -= cb;
            }
            else
            {
                // Unknown event types fail here as they do in Link, so an Unlink for an event that
                // Link would refuse is also refused.
                Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// There is no separate null check here: a null instance fails the type test instead.
        /// </summary>
        public override void SetVisible(object notifyIconInstance, bool visible)
        {
            Require.IsTrue(notifyIconInstance is NotifyIcon);
            ((NotifyIcon)notifyIconInstance).Visible = visible;
        }

        /// <summary>
        /// Text is the tooltip shown when the pointer hovers over the tray icon, and it is written
        /// exactly as given.
        /// </summary>
        public override void SetText(object notifyIconInstance, string text)
        {
            Require.IsTrue(notifyIconInstance is NotifyIcon);
            ((NotifyIcon)notifyIconInstance).Text = text;
        }

        /// <summary>
        /// Handler for Click event, Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnClick(object sender, EventArgs e)
        {
            Require.IsTrue(sender is NotifyIcon);
            AttemptCommandExecution(sender, e, NotifyIconEvents.Click);
        }

        /// <summary>
        /// Handler for DoubleClick event, Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnDoubleClick(object sender, EventArgs e)
        {
            Require.IsTrue(sender is NotifyIcon);
            AttemptCommandExecution(sender, e, NotifyIconEvents.DoubleClick);
        }

        /// <summary>
        /// Handler for MouseDown event, Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            Require.IsTrue(sender is NotifyIcon);
            AttemptCommandExecution(sender, e, NotifyIconEvents.MouseDown);
        }

        /// <summary>
        /// Handler for MouseMove event, Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove fires for each pointer movement over the icon, so when linked it attempts
            // the command repeatedly.
            Require.IsTrue(sender is NotifyIcon);
            AttemptCommandExecution(sender, e, NotifyIconEvents.MouseMove);
        }

        /// <summary>
        /// Handler for MouseUp event, Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
            Require.IsTrue(sender is NotifyIcon);
            AttemptCommandExecution(sender, e, NotifyIconEvents.MouseUp);
        }
    }
}
#pragma warning restore 1591
