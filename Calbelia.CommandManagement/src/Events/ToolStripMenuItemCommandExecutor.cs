using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;

namespace Calbelia.CommandManagement.Events
{
    // class that categorizes the types of events a ToolStripMenuItem can raise
    public class ToolStripMenuItemEvents : AbstractEvents
    {
        /// <summary>
        /// Derived event categories pass their own names through this constructor.
        /// </summary>
        protected ToolStripMenuItemEvents(string eventName)
            : base(eventName)
        { }

        private static string CLICK = "Click";
        private static string MOUSE_ENTER = "MouseEnter";

        /// <summary>
        /// Associated with The ToolStripMenuItem.Click event
        /// </summary>
        public static ToolStripMenuItemEvents Click
        {
            get
            {
                // The instance is fetched by name from TypeSafeEnum and cast, so it has to be
                // registered under this type; the protected constructor leaves creation to derived
                // types and the enum machinery.
                return (ToolStripMenuItemEvents) TypeSafeEnum.GetValue(CLICK, typeof (ToolStripMenuItemEvents));
            }
        } //end event click

        /// <summary>
        /// Associated with The ToolStripMenuItem.MouseEnter event
        /// </summary>
        public static ToolStripMenuItemEvents MouseEnter
        {
            get
            {
                return (ToolStripMenuItemEvents) TypeSafeEnum.GetValue(MOUSE_ENTER, typeof (ToolStripMenuItemEvents));
            }
        } //end event MouseEnter
    }
} //end namespace Events

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Executor for The ToolStripMenuItem.  This class extends AbstractCommandExecutor
    /// and handles all necessary command execution functionality related to
    /// ToolStripMenuItem objects. 
    /// </summary>
    public class ToolStripMenuItemCommandExecutor : AbstractCommandExecutor
    {
        /// <summary>
        /// Links an event handler for the pair of ControlInstance and Event.
        /// </summary>
        /// <param name="controlInstance">The event source instance, such as a menu item </param>
        /// <param name="eventType">The element from ToolStripMenuItemEvents that represents the eventType triggering the event</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance,
                                                                    AbstractEvents eventType)
        {
            Require.IsTrue(controlInstance != null,
                "controlInstance",
                typeof (ArgumentNullException));
            Require.IsTrue(controlInstance is ToolStripMenuItem);

            EventHandler handle;
            ToolStripMenuItem childControlInstance = (ToolStripMenuItem)controlInstance;
			
            // Events are compared by reference; this relies on TypeSafeEnum.GetValue handing back
            // the same instance for a given name.
            if (eventType == ToolStripMenuItemEvents.Click)
            {
                handle = new EventHandler(OnClick);
                // Removing before adding keeps a second link of the same pair from attaching the
                // handler twice; delegate removal matches on target and method, so the fresh
                // delegate still removes one made earlier from the same method on this executor.
                childControlInstance.Click -= handle;
                childControlInstance.Click += handle;

                // A Click binding also hooks MouseEnter so the click command's tooltip shows when
                // the pointer enters the item.
                handle = new EventHandler(OnSelectHelp);
                childControlInstance.MouseEnter -= handle;
                childControlInstance.MouseEnter += handle;
            }
            else if (eventType == ToolStripMenuItemEvents.MouseEnter)
            {
                handle = new EventHandler(OnSelect);
                childControlInstance.MouseEnter -= handle;
                childControlInstance.MouseEnter += handle;

                // When both Click and MouseEnter are linked on one item, the remove-then-add on
                // OnSelectHelp leaves a single tooltip handler rather than two.
                handle = new EventHandler(OnSelectHelp);
                childControlInstance.MouseEnter -= handle;
                childControlInstance.MouseEnter += handle;
            }
            else
            {
                // Any event other than Click or MouseEnter fails the contract with an
                // ArgumentException naming the event.
                Require.IsTrue(false,
                    "eventType:" + eventType,
                    typeof(ArgumentException));
            }
        }
        /// <summary>
        /// Unlinks the event handler for the pair of ControlInstance and Event.
        /// </summary>
        /// <param name="controlInstance">The event source instance, such as a menu item </param>
        /// <param name="eventType">The element from ToolStripMenuItemEvents that represents the eventType triggering the event</param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance,
                                                                      AbstractEvents eventType)
        {
            Require.IsTrue(!(controlInstance == null),
                "controlInstance",
                typeof (ArgumentNullException));
            Require.IsTrue(controlInstance is ToolStripMenuItem);

            EventHandler handle;
            ToolStripMenuItem childControlInstance = (ToolStripMenuItem)controlInstance;

            if (eventType == ToolStripMenuItemEvents.Click)
            {
                handle = new EventHandler(OnClick);
                // Unlinking mirrors linking, so a Click unlink also removes the tooltip handler
                // that Click attached.
                childControlInstance.Click -= handle;

                handle = new EventHandler(OnSelectHelp);
                // Both Click and MouseEnter links share this one tooltip handler, so unlinking
                // either pair removes it for the other as well.
                childControlInstance.MouseEnter -= handle;
            }
            else if (eventType == ToolStripMenuItemEvents.MouseEnter)
            {
                handle = new EventHandler(OnSelect);
                childControlInstance.MouseEnter -= handle;

                handle = new EventHandler(OnSelectHelp);
                childControlInstance.MouseEnter -= handle;
            }
            else
            {
                Require.IsTrue(false,
                    "eventType:" + eventType,
                    typeof (ArgumentException));
            }
        }

        /// <summary>
        /// Sets the visibility of the control.  In this case, the menu item is shown or hidden.
        /// </summary>
        /// <param name="controlInstance">the instance of a control.</param>
        /// <param name="visible">the visibility of the control</param>
        public override void SetVisible(object controlInstance,
                                       bool visible)
        {
            // Unlike the link methods, the setters check only the type; a null instance fails this
            // check because "is" is false for null.
            Require.IsTrue(controlInstance is ToolStripMenuItem);

            ToolStripMenuItem childControlInstance = (ToolStripMenuItem)controlInstance;
            childControlInstance.Visible = visible;
        } //end SetVisible()

        /// <summary>
        /// Enables/disables the passed in menu item
        /// </summary>
        /// <param name="controlInstance">the instance of the control to enable</param>
        ///  <param name="enable">true to enable false to disable the control</param>
        public override void Enable(object controlInstance,
                                    bool enable)
        {
            Require.IsTrue(controlInstance is ToolStripMenuItem);

            ToolStripMenuItem childControlInstance = (ToolStripMenuItem)controlInstance;
            childControlInstance.Enabled = enable;
        }

        /// <summary>
        /// Marks the menu item by setting its checked state.
        /// </summary>
        /// <param name="controlInstance">the instance of the control we want to mark/unmark</param>
        ///  <param name="mark">boolean on whether to check or uncheck the menu item</param>
        public override void Mark(object controlInstance,
                                  bool mark)
        {
            Require.IsTrue(controlInstance is ToolStripMenuItem);

            ToolStripMenuItem childControlInstance = (ToolStripMenuItem)controlInstance;
            // Sets the checked mark shown beside the item; the ToolStripMenuItem's CheckOnClick is
            // not changed here.
            childControlInstance.Checked = mark;
        }

        /// <summary>
        /// Sets the text of the menu item
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="text"></param>
        public override void SetText(object controlInstance,
                                     string text)
		{
            Require.IsTrue(controlInstance is ToolStripMenuItem);

            ToolStripMenuItem childControlInstance = (ToolStripMenuItem)controlInstance;
            // A null text is passed through to the menu item unchanged.
            childControlInstance.Text = text;
        }

        /// <summary>
        /// Event handler for The ToolStripMenuItem.Click event.
        /// </summary>
        /// <param name="sender">the object sending this event (i.e., The ToolStripMenuItem item)</param>
        /// <param name="e">event arguments</param>
        protected virtual void OnClick(object sender,
                                       System.EventArgs e)
        {
            Require.IsTrue(sender is ToolStripMenuItem);

            // Hands the click to the framework, which looks up and runs the command bound to this
            // item for the Click event.
            AttemptCommandExecution(sender,
                                    e,
                                    ToolStripMenuItemEvents.Click);
        } //end OnClick()

        /// <summary>
        /// Event handler for The ToolStripMenuItem.MouseEnter event.
        /// </summary>
        /// <param name="sender">the object sending this event (i.e, The ToolStripMenuItem item)</param>
        /// <param name="e">event arguments</param>
        protected virtual void OnSelect(object sender,
                                        System.EventArgs e)
        {
            Require.IsTrue(sender is ToolStripMenuItem);

            // Runs the command bound to the MouseEnter event, separate from the tooltip shown by
            // OnSelectHelp.
            AttemptCommandExecution(sender,
                                    e,
                                    ToolStripMenuItemEvents.MouseEnter);
        }
        /// <summary>
        /// Event handler for the menu item's MouseEnter event.  On mouse enter, the tool tip
        /// of the click command is shown.
        /// </summary>
        /// <param name="sender">The menu item command source instance </param>
        /// <param name="e">event arguments</param>
        protected virtual void OnSelectHelp(object sender,
                                            System.EventArgs e)
        {
            Require.IsTrue(sender is ToolStripMenuItem);

            // The tooltip always comes from the Click command, even when the handler was linked
            // for MouseEnter.
            SetMenuItemToolTip(sender,
                               ToolStripMenuItemEvents.Click,
                               e);
        }
    } //end class ToolStripMenuItemCommandExecutor 
} //end namespace Executors
