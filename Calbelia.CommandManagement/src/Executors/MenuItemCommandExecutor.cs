/*
 * Connects MenuItem objects to the command system. Link and Unlink attach or remove handlers for
 * the Click and Select event types and reject any other type through a failing Require. The
 * setters map visibility, enabling, marking and text straight onto MenuItem properties. Linking
 * either event type also attaches OnSelectHelp to the Select event, which sets the item's tooltip
 * on selection; the Click and Select handlers forward to AttemptCommandExecution with the matching
 * MenuItemEvents value.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

#pragma warning disable 1591
namespace Calbelia.CommandManagement.Executors
{

    /// <summary>
    /// Command Executor for MenuItems
    /// </summary>
    public class MenuItemCommandExecutor : AbstractCommandExecutor
    {
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            EventHandler cb;
            MenuItem mi;

            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is MenuItem);

            mi = (MenuItem)controlInstance;
            if (eventType == MenuItemEvents.Click)
            {
                // A Click link also hooks OnSelectHelp onto Select, so the item's tooltip is set
                // when it is selected even though only Click runs the command.
                cb = new EventHandler(OnClick);
                mi.Click -= cb;
                mi.Click += cb;

                // Because of the remove-then-add pattern, linking both Click and Select still
                // leaves a single OnSelectHelp on Select.
                cb = new EventHandler(OnSelectHelp);
                mi.Select -= cb;
                mi.Select += cb;
            }
            else if (eventType == MenuItemEvents.Select)
            {
                cb = new EventHandler(OnSelect);
                mi.Select -= cb;
                mi.Select += cb;

                cb = new EventHandler(OnSelectHelp);
                mi.Select -= cb;
                mi.Select += cb;
            }
            else
            {
                // This class derives from AbstractCommandExecutor and has no base fallback, so any
                // event type other than Click or Select fails this contract check, with
                // ArgumentException named and the event type in the message.
                Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            EventHandler cb;
            MenuItem mi;

            Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Require.IsTrue(controlInstance is MenuItem);

            mi = (MenuItem)controlInstance;
            // Unlinking either event type removes OnSelectHelp from Select. With both Click and
            // Select linked, unlinking one of them detaches the tooltip handler while the other's
            // command handler stays attached.
            if (eventType == MenuItemEvents.Click)
            {
                cb = new EventHandler(OnClick);
                mi.Click -= cb;

                cb = new EventHandler(OnSelectHelp);
                mi.Select -= cb;
            }
            else if (eventType == MenuItemEvents.Select)
            {
                cb = new EventHandler(OnSelect);
                mi.Select -= cb;

                cb = new EventHandler(OnSelectHelp);
                mi.Select -= cb;
            }
            else
            {
                Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Each setter below requires a MenuItem and writes its argument straight to one MenuItem
        /// property.
        /// </summary>
        public override void SetVisible(object controlInstance, bool visible)
        {
            Require.IsTrue(controlInstance is MenuItem);
            MenuItem mi = (MenuItem)controlInstance;
            mi.Visible = visible;
        }

        public override void Enable(object controlInstance, bool enable)
        {
            Require.IsTrue(controlInstance is MenuItem);
            MenuItem mi = (MenuItem)controlInstance;
            mi.Enabled = enable;
        }

        /// <summary>
        /// Marking maps to the menu item's check mark.
        /// </summary>
        public override void Mark(object controlInstance, bool mark)
        {
            Require.IsTrue(controlInstance is MenuItem);
            MenuItem mi = (MenuItem)controlInstance;
            mi.Checked = mark;
        }

        public override void SetText(object controlInstance, string text)
        {
            Require.IsTrue(controlInstance is MenuItem);
            MenuItem mi = (MenuItem)controlInstance;
            mi.Text = text;
        }

        /// <summary>
        /// Handler for Click event.  Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnClick(object sender, EventArgs e)
        {
            Require.IsTrue(sender is MenuItem);
            AttemptCommandExecution(sender, e, MenuItemEvents.Click);
        }

        /// <summary>
        /// Handler for Select Event.  Calls AttemptCommandExecution()
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnSelect(object sender, EventArgs e)
        {
            Require.IsTrue(sender is MenuItem);
            AttemptCommandExecution(sender, e, MenuItemEvents.Select);

        }

        /// <summary>
        /// Handler for Select Event.  Sets the tooltip for the menu item to the item's ToolTipText dependency property
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnSelectHelp(object sender, EventArgs e)
        {
            Require.IsTrue(sender is MenuItem);
            // Passes MenuItemEvents.Click to SetMenuItemToolTip whichever event type caused this
            // handler to be linked.
            SetMenuItemToolTip(sender, MenuItemEvents.Click, e);
        }
    }
}
#pragma warning restore 1591
