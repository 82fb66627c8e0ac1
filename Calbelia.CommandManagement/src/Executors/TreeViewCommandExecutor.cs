/*
 * Adds three TreeView events (AfterSelect, BeforeLabelEdit and AfterLabelEdit) to the general
 * control executor, so each can run a linked command. Link and Unlink check that the instance is a
 * TreeView, match the event type against each of the three in turn, and fall back to
 * ControlCommandExecutor for anything else. Each handler passes the tree view as the control and
 * its event args unchanged to AttemptCommandExecution.
 */
using System;

using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Concrete command executor that executes commands in response to Windows.Forms.TreeView events
	/// </summary>
	public class TreeViewCommandExecutor : ControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TreeView);

			if (eventType == TreeViewEvents.AfterSelect)
			{
				TreeView control = (TreeView) controlInstance;
				TreeViewEventHandler handler = new TreeViewEventHandler(OnAfterSelect);
				control.AfterSelect -= handler;
				// Removing before adding keeps one subscription per event however often the pair
				// is linked.
				control.AfterSelect += handler;
				return;
			}

			if (eventType == TreeViewEvents.BeforeLabelEdit)
			{
				TreeView control = (TreeView) controlInstance;
				NodeLabelEditEventHandler handler = new NodeLabelEditEventHandler(OnBeforeLabelEdit);
				control.BeforeLabelEdit -= handler;
				// Both label-edit events use NodeLabelEditEventHandler, but each wires a different
				// On method, so they link and unlink independently.
				control.BeforeLabelEdit += handler;
				return;
			}
			
			if (eventType == TreeViewEvents.AfterLabelEdit)
			{
				TreeView control = (TreeView) controlInstance;
				NodeLabelEditEventHandler handler = new NodeLabelEditEventHandler(OnAfterLabelEdit);
				control.AfterLabelEdit -= handler;
				control.AfterLabelEdit += handler;
				return;
			}

			base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null,"controlInstance",typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is TreeView);

			if (eventType == TreeViewEvents.AfterSelect)
			{
				TreeView control = (TreeView) controlInstance;
				TreeViewEventHandler handler = new TreeViewEventHandler(OnAfterSelect);
				// The new delegate matches the one added at link time because delegate equality
				// compares method and target.
				control.AfterSelect -= handler;
				return;
			}

			if (eventType == TreeViewEvents.BeforeLabelEdit)
			{
				TreeView control = (TreeView) controlInstance;
				NodeLabelEditEventHandler handler = new NodeLabelEditEventHandler(OnBeforeLabelEdit);
				control.BeforeLabelEdit -= handler;
				return;
			}
			
			if (eventType == TreeViewEvents.AfterLabelEdit)
			{
				TreeView control = (TreeView) controlInstance;
				NodeLabelEditEventHandler handler = new NodeLabelEditEventHandler(OnAfterLabelEdit);
				control.AfterLabelEdit -= handler;
				return;
			}

			base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		/// <summary>
		/// Invoked when a node in the tree is selected
		/// </summary>
		protected virtual void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
         Require.IsTrue(sender is TreeView);
			// TreeViewEventArgs carries the selected Node and the Action that caused the
			// selection.
			AttemptCommandExecution(sender, e, TreeViewEvents.AfterSelect);
		}

		/// <summary>
		/// Invoked before the label of a node in the tree is edited
		/// </summary>
		protected virtual void OnBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
         Require.IsTrue(sender is TreeView);
			// The args object is passed on unchanged. In Windows Forms, setting CancelEdit on it
			// before this handler returns stops the label edit from starting.
			AttemptCommandExecution(sender, e, TreeViewEvents.BeforeLabelEdit);
		}
		
		/// <summary>
		/// Invoked after the label of a node in the tree is edited
		/// </summary>
		protected virtual void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
         Require.IsTrue(sender is TreeView);
			// In Windows Forms, e.Label is null here when the user leaves the edit without
			// changing the text.
			AttemptCommandExecution(sender, e, TreeViewEvents.AfterLabelEdit);
		}

	}
}
