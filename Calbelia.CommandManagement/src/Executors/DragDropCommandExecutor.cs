using System;
using System.Windows.Forms;
using System.Drawing;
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
	public class DragDropCommandExecutor : AbstractCommandExecutor
	{
		/// <summary>
		/// The command chosen by the last DragEnter or DragOver that some context accepted; OnDragDrop runs it.
		/// Not cleared after the drop.
		/// </summary>
		private        AbstractCommand           m_candidateCommand = null;
		/// <summary>
		/// Chosen together with the command, so both always come from the same pair when
		/// several pairs are linked.
		/// </summary>
		private        ICommandInvocationContext m_candidateContext = null;
		/// <summary>
		/// Static, so all instances and all controls share one press position; a press on one
		/// control sets the start point for a drag on another.
		/// </summary>
		static private Point                     m_mousePositionAtMouseDown;
		//-------------------------------------------------
		/// <summary>
		/// The Command Manager should have a copy of the CustomForms that need to be updated.
		/// The CustomForm is of a particular object type. If the CustomForm is an instance of 
		/// an object required by this CommandExecutor do a checked cast.
		/// Use addEventHandler to connect a CommandManager event generating function callback to
		/// an event of the CustomForm control.
		/// </summary>
		protected override void LinkEventHandlerForControlEventPair(Object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			// The wrapper supplies the real control through AssociatedControl; all events below
			// are attached to that control, not to the wrapper.
			Require.IsTrue(controlInstance is DragDrop);

			DragDrop wrapper = controlInstance as DragDrop;

			// Drop needs all four target events: enter and over choose the pair and set the
			// effect, leave and drop act on that choice.
			if (eventType == DragDropEvents.Drop) 
			{
				DragEventHandler dragEnterHandler = new DragEventHandler(OnDragEnter);
				wrapper.AssociatedControl.DragEnter     -= dragEnterHandler;
				// Remove then add on each event, so linking twice does not run the handlers twice.
				wrapper.AssociatedControl.DragEnter     += dragEnterHandler;

				DragEventHandler dragOverHandler = new DragEventHandler(OnDragOver);
				wrapper.AssociatedControl.DragOver      -= dragOverHandler;
				wrapper.AssociatedControl.DragOver      += dragOverHandler;

				EventHandler     dragLeaveHandler = new EventHandler(OnDragLeave);
				wrapper.AssociatedControl.DragLeave     -= dragLeaveHandler;
				wrapper.AssociatedControl.DragLeave     += dragLeaveHandler;

				DragEventHandler dragDropHandler = new DragEventHandler(OnDragDrop);
				wrapper.AssociatedControl.DragDrop      -= dragDropHandler;
				wrapper.AssociatedControl.DragDrop      += dragDropHandler;
			}
			else if(eventType == DragDropEvents.Drag) 
			{
				MouseEventHandler mouseDownHandler = new MouseEventHandler(OnMouseDown);
				wrapper.AssociatedControl.MouseDown    -= mouseDownHandler;
				wrapper.AssociatedControl.MouseDown    += mouseDownHandler;

				MouseEventHandler mouseMoveHandler = new MouseEventHandler(OnMouseMove);
				wrapper.AssociatedControl.MouseMove    -= mouseMoveHandler;
				wrapper.AssociatedControl.MouseMove    += mouseMoveHandler;
			}
			else
				Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}//end LinkEventHandlerForControlEventPair
		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance, AbstractEvents eventType) 
		{
			Require.IsTrue(controlInstance!=null, "controlInstance", typeof(ArgumentNullException));
			Require.IsTrue(controlInstance is DragDrop);
			DragDrop wrapper = controlInstance as DragDrop;

			if (eventType == DragDropEvents.Drop) 
			{
				// Unlinking Drop must remove all four handlers added by the link; leaving one
				// would still touch the candidate fields.
				DragEventHandler dragEnterHandler = new DragEventHandler(OnDragEnter);
				wrapper.AssociatedControl.DragEnter     -= dragEnterHandler;

				DragEventHandler dragOverHandler = new DragEventHandler(OnDragOver);
				wrapper.AssociatedControl.DragOver      -= dragOverHandler;

				EventHandler     dragLeaveHandler = new EventHandler(OnDragLeave);
				wrapper.AssociatedControl.DragLeave     -= dragLeaveHandler;

				DragEventHandler dragDropHandler = new DragEventHandler(OnDragDrop);
				wrapper.AssociatedControl.DragDrop      -= dragDropHandler;
			}
			else if(eventType == DragDropEvents.Drag) 
			{
				MouseEventHandler mouseDownHandler = new MouseEventHandler(OnMouseDown);
				wrapper.AssociatedControl.MouseDown    -= mouseDownHandler;

				MouseEventHandler mouseMoveHandler = new MouseEventHandler(OnMouseMove);
				wrapper.AssociatedControl.MouseMove    -= mouseMoveHandler;
			}
			else
				Require.IsTrue(false, "eventType:"+eventType.ToString(), typeof(ArgumentException));
		}
		//--------------------------------------------------------
		/// SetVisible has no meaning in this context
		public sealed override void SetVisible(object controlInstance, bool visible)
		{
			Require.IsTrue(controlInstance is DragDrop);

			//do nothing
		}
		//--------------------------------------------------------
		/// This toggles the AllowDrop attribute
		public sealed override void Enable(object controlInstance, bool enable)
		{
			Require.IsTrue(controlInstance is DragDrop);
			DragDrop wrapper = (DragDrop)controlInstance;
			wrapper.AssociatedControl.AllowDrop = enable;
		}//end Enable
		//--------------------------------------------------------
		/// Mark has no meaning in this context
		public sealed override void Mark(object controlInstance, bool mark)
		{
			Require.IsTrue(controlInstance is DragDrop);

			//do nothing
		}//end Mark
		//---------------------------------------------------------
		public sealed override void AllowDrop(object controlInstance, bool allowDrop) 
		{
			Require.IsTrue(controlInstance is DragDrop);
			DragDrop wrapper = (DragDrop)controlInstance;
			wrapper.AssociatedControl.AllowDrop = allowDrop;
		}

		//=========================================================
		//                        CALLBACK METHODS
		//=========================================================
		protected virtual void OnMouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the left button starts a drag, so only its press moves the start point.
			if(e.Button != MouseButtons.Left) return;
			// Screen coordinates, matching Control.MousePosition used in MouseMoveMoreThan.
			m_mousePositionAtMouseDown = Control.MousePosition;
		}//end OnMouseDown
		//-------------------------------------------------
		/// <summary>
		/// Some sort of execute command from the user.
		/// Backwards compatiblity kludge to support the CommandManager framework
		/// Must be after AbstractCommandExecutor.addEventHandlerComponents
		/// is called.
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
		protected virtual void OnMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e) 
		{ 
			if(e.Button != MouseButtons.Left) return;

			// Small moves while the button is held do not start a drag; the command runs only
			// after Manager.DragHysteresis is reached.
			if(!MouseMoveMoreThan(Manager.DragHysteresis))return;

			// A new wrapper is built around the sender, so the lookup for the command has to match
			// wrappers by their control rather than by instance.
			AttemptCommandExecution(new DragDrop((Control)sender), e, DragDropEvents.Drag);
		}//end OnMouseMove
		//-------------------------------------------------------------
		protected bool MouseMoveMoreThan(int delta) 
		{ 
			// Distance is measured as |dx| + |dy|, not straight-line: a move of 3 across and 2
			// down gives 5, which meets a delta of 5.
			int x_delta = Math.Abs(Control.MousePosition.X-m_mousePositionAtMouseDown.X);
			int y_delta = Math.Abs(Control.MousePosition.Y-m_mousePositionAtMouseDown.Y);
			return (x_delta+y_delta)>=delta;
		}//end MouseMoveMoreThan
		//-------------------------------------------------------------
		protected void OnDragEnter(object sender, DragEventArgs e) 
		{ 
			DragDropEffects effect = DragDropEffects.None;

			//Execute command if found
			CommandContextPair[] pair = this.GetCommandContextPairsForControlEventPair(new DragDrop((Control)sender),DragDropEvents.Drop);
			// A Drop link always exists when this handler is attached, so an empty list means the
			// link tables and the handler are out of step.
			Require.IsTrue(pair.Length>0, "No (command,context) associated to: "+sender.ToString());

			//If several contexts are associated to the same dragEnter, the first one that
			//accepts the drag is selected.
			for(int index=0; index < pair.Length && effect==DragDropEffects.None; index++)
			{
				ICommandInvocationContext context = pair[index].Context;
				effect = context.DragEnter(sender, e);
				// The command is kept only when accepted, so a rejected enter leaves the one from
				// an earlier drag in place.
				if(effect != DragDropEffects.None) { m_candidateCommand = pair[index].Command; m_candidateContext = pair[index].Context; }
				e.Effect = effect;
			}			
		}//end OnDragEnter
		//-------------------------------------------------
		protected void OnDragOver(object sender, DragEventArgs e) 
		{ 
			DragDropEffects effect = DragDropEffects.None;

			//Execute command if found
			CommandContextPair[] pair = this.GetCommandContextPairsForControlEventPair(new DragDrop((Control)sender), DragDropEvents.Drop);

			Require.IsTrue(pair.Length>0, "No (command,context) associated to: "+sender.ToString());

			//If several contexts are associated to the same dragOver, the first one that
			//accepts the drag is selected.
			for(int index=0; index < pair.Length && effect==DragDropEffects.None; index++)
			{
				ICommandInvocationContext context = pair[index].Context;
				effect = context.DragOver(sender, e);
				// DragOver repeats while the pointer moves, so the chosen context can change
				// during one drag.
				if(effect != DragDropEffects.None) { m_candidateContext = pair[index].Context; m_candidateCommand = pair[index].Command; }
				e.Effect = effect;
			}			
		}//end OnDragOver
		//-------------------------------------------------
		protected void OnDragLeave(object sender, EventArgs e) 
		{ 
			// A leave before any context accepted the drag has no context to notify.
			if(m_candidateContext==null) return;
			m_candidateContext.DragLeave(sender, e);
		}//end OnDragLeave
		//-------------------------------------------------
		protected void OnDragDrop(object sender, DragEventArgs e)
		{ 
			Require.IsTrue(m_candidateCommand!=null, "No command associated to drop event");
			// Arguments are taken from the chosen context and given to the command before it runs.
			m_candidateCommand.SetUp(m_candidateContext.CommandArgs);
			m_candidateCommand.ExecuteCommand(sender, e);
		}//end OnDragDrop

	}//DragDropCommandExecutor

}//end namespace
