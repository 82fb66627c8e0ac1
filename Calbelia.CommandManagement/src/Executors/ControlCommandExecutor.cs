/*
 * Connects Windows Forms control events to the commands that the base executor keeps in its table
 * of (control, event) keys. Registering a pair through AddCommandContextPairForControlEventPair
 * calls LinkEventHandlerForControlEventPair, which subscribes one of this class's handlers to the
 * matching Control event. When that event fires, the handler passes the sender and its own event
 * type to AttemptCommandExecution, which looks up the stored pairs and runs the first one that
 * applies. RemoveControl in the base detaches these handlers through
 * UnlinkEventHandlerForControlEventPair. The property overrides write straight to the Control, and
 * tooltips go through the single ToolTip created in the constructor.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Manager of commands that can be associated to interaction with mouse, keyboard,
	/// text changed, location changed, etc.
	/// </summary>
	public class ControlCommandExecutor : AbstractCommandExecutor
	{
		/// <summary>
		/// One ToolTip component serves every control this executor handles.
		/// </summary>
		private ToolTip m_toolTip = null;

		/// <summary>
		/// Creating the ToolTip here lets SetToolTip call m_toolTip without a null check.
		/// </summary>
		internal ControlCommandExecutor() : base()
		{
			// The constructor is internal, so instances are created only from within this
			// assembly.
			m_toolTip = new ToolTip();
		}

		/// <summary>
		/// Each branch detaches before attaching. Delegates to the same method on the same instance
		/// compare equal, so repeated registrations for one control and event leave exactly one
		/// subscription, and each event runs its commands once. The control's event then holds a
		/// reference to this executor.
		/// </summary>
		protected override void LinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			// A null or non-Control instance fails here, before any subscription is made; because
			// the base links before it registers, such an instance also leaves no entry in the
			// table.
			Require.IsNotNull( controlInstance, "controlInstance" );
			Require.IsTrue( controlInstance is Control );
			// The `as` cast cannot yield null here, because of the type check just above.
			Control control = controlInstance as Control;

			// Branches are tried in order, and only the branch for the first matching event type
			// touches a subscription.
			if( eventType == ControlEvents.Click )
			{
				// Example: linking Click twice for one button. On the first call the removal finds
				// nothing and the add makes one subscription. On the second call the removal drops
				// that subscription and the add restores it, so the count stays at one.
				EventHandler eventHandler = new EventHandler(OnClick);
				control.Click -= eventHandler;
				control.Click += eventHandler;
			}
			else
			if( eventType == ControlEvents.DoubleClick )
			{
				EventHandler eventHandler = new EventHandler(OnDoubleClick);
				control.DoubleClick -= eventHandler;
				control.DoubleClick += eventHandler;
			}
			else
			if( eventType == ControlEvents.Enter )
			{
				EventHandler eventHandler = new EventHandler(OnEnter);
				control.Enter -= eventHandler;
				control.Enter += eventHandler;
			}
			else
			if( eventType == ControlEvents.KeyDown )
			{
				// KeyDown and KeyUp take KeyEventHandler while KeyPress takes
				// KeyPressEventHandler, so each delegate type matches its event's signature.
				KeyEventHandler eventHandler = new KeyEventHandler(OnKeyDown);
				control.KeyDown -= eventHandler;
				control.KeyDown += eventHandler;
			}
			else
			if( eventType == ControlEvents.KeyPress )
			{
				KeyPressEventHandler eventHandler = new KeyPressEventHandler(OnKeyPress);
				control.KeyPress -= eventHandler;
				control.KeyPress += eventHandler;
			}
			else
			if( eventType == ControlEvents.KeyUp )
			{
				KeyEventHandler eventHandler = new KeyEventHandler( OnKeyUp );
				control.KeyUp -= eventHandler;
				control.KeyUp += eventHandler;
			}
			else
			if( eventType == ControlEvents.Layout )
			{
				LayoutEventHandler eventHandler = new LayoutEventHandler(OnLayout);
				control.Layout -= eventHandler;
				control.Layout += eventHandler;
			}
			else
			if( eventType == ControlEvents.Leave )
			{
				EventHandler eventHandler = new EventHandler(OnLeave);
				control.Leave -= eventHandler;
				control.Leave += eventHandler;
			}
			else
			if( eventType == ControlEvents.Paint )
			{
				PaintEventHandler eventHandler = new PaintEventHandler(OnPaint);
				control.Paint -= eventHandler;
				control.Paint += eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseDown )
			{
				MouseEventHandler eventHandler = new MouseEventHandler(OnMouseDown);
				control.MouseDown -= eventHandler;
				control.MouseDown += eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseMove )
			{
				MouseEventHandler eventHandler = new MouseEventHandler(OnMouseMove);
				control.MouseMove -= eventHandler;
				control.MouseMove += eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseUp )
			{
				MouseEventHandler eventHandler = new MouseEventHandler(OnMouseUp);
				control.MouseUp -= eventHandler;
				control.MouseUp += eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseWheel )
			{
				MouseEventHandler eventHandler = new MouseEventHandler(OnMouseWheel);
				control.MouseWheel -= eventHandler;
				control.MouseWheel += eventHandler;
			}
			else
			if( eventType == ControlEvents.Resize )
			{
				EventHandler eventHandler = new EventHandler(OnResize);
				control.Resize -= eventHandler;
				control.Resize += eventHandler;
			}
			else
			if( eventType == ControlEvents.SizeChanged )
			{
				EventHandler eventHandler = new EventHandler(OnSizeChanged);
				control.SizeChanged -= eventHandler;
				control.SizeChanged += eventHandler;
			}
			else
			if( eventType == ControlEvents.TextChanged )
			{
				EventHandler eventHandler = new EventHandler(OnTextChanged);
				control.TextChanged -= eventHandler;
				control.TextChanged += eventHandler;
			}
			else
			if( eventType == ControlEvents.VisibleChanged )
			{
				EventHandler eventHandler = new EventHandler(OnVisibleChanged);
				control.VisibleChanged -= eventHandler;
				control.VisibleChanged += eventHandler;
			}
			else
			if( eventType == ControlEvents.Validated )
			{
				EventHandler eventHandler = new EventHandler(OnValidated);
				control.Validated -= eventHandler;
				control.Validated += eventHandler;
			}
			else
			if( eventType == ControlEvents.LocationChanged )
			{
				EventHandler eventHandler = new EventHandler(OnLocationChanged);
				control.LocationChanged -= eventHandler;
				control.LocationChanged += eventHandler;
			}
			else
			{
				// Event types without a branch fail the contract with ArgumentException.
				Require.IsTrue( false, "eventType:" + eventType.ToString(), typeof( ArgumentException ) );
			}
		}

		/// <summary>
		/// A freshly created delegate removes the one added when linking, because delegate equality
		/// goes by target and method; if none is attached, removal does nothing.
		/// </summary>
		protected override void UnlinkEventHandlerForControlEventPair( object controlInstance, AbstractEvents eventType )
		{
			// Controls that reach this method through RemoveControl come from stored keys.
			Require.IsTrue( controlInstance != null, "controlInstance", typeof( ArgumentNullException ) );
			Require.IsTrue( controlInstance is Control );
			Control control = controlInstance as Control;

			// The same 19 event types as in linking, in the same order, so every event type that
			// can be linked can also be unlinked.
			if( eventType == ControlEvents.Click )
			{
				EventHandler eventHandler = new EventHandler( OnClick );
				control.Click -= eventHandler;
			}
			else
			if( eventType == ControlEvents.DoubleClick )
			{
				EventHandler eventHandler = new EventHandler( OnDoubleClick );
				control.DoubleClick -= eventHandler;
			}
			else
			if( eventType == ControlEvents.Enter )
			{
				EventHandler eventHandler = new EventHandler( OnEnter );
				control.Enter -= eventHandler;
			}
			else
			if( eventType == ControlEvents.KeyDown )
			{
				KeyEventHandler eventHandler = new KeyEventHandler( OnKeyDown );
				control.KeyDown -= eventHandler;
			}
			else
			if( eventType == ControlEvents.KeyPress )
			{
				KeyPressEventHandler eventHandler = new KeyPressEventHandler( OnKeyPress );
				control.KeyPress -= eventHandler;
			}
			else
			if( eventType == ControlEvents.KeyUp )
			{
				KeyEventHandler eventHandler = new KeyEventHandler( OnKeyUp );
				control.KeyUp -= eventHandler;
			}
			else
			if( eventType == ControlEvents.Layout )
			{
				LayoutEventHandler eventHandler = new LayoutEventHandler( OnLayout );
				control.Layout -= eventHandler;
			}
			else
			if( eventType == ControlEvents.Leave )
			{
				EventHandler eventHandler = new EventHandler( OnLeave );
				control.Leave -= eventHandler;
			}
			else
			if( eventType == ControlEvents.Paint )
			{
				PaintEventHandler eventHandler = new PaintEventHandler( OnPaint );
				control.Paint -= eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseDown )
			{
				MouseEventHandler eventHandler = new MouseEventHandler( OnMouseDown );
				control.MouseDown -= eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseMove )
			{
				MouseEventHandler eventHandler = new MouseEventHandler( OnMouseMove );
				control.MouseMove -= eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseUp )
			{
				MouseEventHandler eventHandler = new MouseEventHandler( OnMouseUp );
				control.MouseUp -= eventHandler;
			}
			else
			if( eventType == ControlEvents.MouseWheel )
			{
				MouseEventHandler eventHandler = new MouseEventHandler( OnMouseWheel );
				control.MouseWheel -= eventHandler;
			}
			else
			if( eventType == ControlEvents.Resize )
			{
				EventHandler eventHandler = new EventHandler( OnResize );
				control.Resize -= eventHandler;
			}
			else
			if( eventType == ControlEvents.SizeChanged )
			{
				EventHandler eventHandler = new EventHandler( OnSizeChanged );
				control.SizeChanged -= eventHandler;
			}
			else
			if( eventType == ControlEvents.TextChanged )
			{
				EventHandler eventHandler = new EventHandler( OnTextChanged );
				control.TextChanged -= eventHandler;
			}
			else
			if( eventType == ControlEvents.VisibleChanged )
			{
				EventHandler eventHandler = new EventHandler( OnVisibleChanged );
				control.VisibleChanged -= eventHandler;
			}
			else
			if( eventType == ControlEvents.Validated )
			{
				EventHandler eventHandler = new EventHandler( OnValidated );
				control.Validated -= eventHandler;
			}
			else
			if( eventType == ControlEvents.LocationChanged )
			{
				EventHandler eventHandler = new EventHandler( OnLocationChanged );
				control.LocationChanged -= eventHandler;
			}
			else
			{
				// An unknown event type fails here just as it does in linking.
				Require.IsTrue( false,
                    "eventType:" + eventType.ToString(),
                    typeof( System.ArgumentException  ) );
			}
		}

		/// <summary>
		/// These overrides require a Control. Mark, SetImageIndex and SetColor keep the base no-ops
		/// in this executor.
		/// </summary>
		public override void SetVisible( object controlInstance, bool visible )
		{
			Require.IsTrue( controlInstance is Control );
			Control control = (Control) controlInstance;
			// Changing Visible raises VisibleChanged, so a command linked to that event on the
			// same control can run from this call.
			control.Visible = visible;
		}

		public override void Enable( object controlInstance, bool enable )
		{
			// RemoveControl calls this with false first, so a non-Control passed to RemoveControl
			// fails this contract before any of its entries are unlinked.
			Require.IsTrue( controlInstance is Control );
			Control control = (Control) controlInstance;
			control.Enabled = enable;
		}

		public override void AllowDrop( object controlInstance, bool allowDrop )
		{
			// This only sets the control's flag; drag events are linked only if registered
			// separately.
			Require.IsTrue( controlInstance is Control );
			((Control)controlInstance).AllowDrop = allowDrop;
		}

		public override void SetText( object controlInstance, string text )
		{
			Require.IsTrue( controlInstance is Control );
			Control control = (Control) controlInstance;
			// Assigning different text raises TextChanged, so a command linked to TextChanged on
			// this control can run as a result of this call.
			control.Text = text;
		}

		public override void SetToolTip( object controlInstance, string toolTip )
		{
			// RemoveControl calls this with string.Empty. A control that never had a tooltip reads
			// back as empty, so that write is skipped for it.
			Require.IsTrue( controlInstance is Control );
			Control control = (Control)controlInstance;
			// The ToolTip is written only when the text differs from what is already set.
			if( m_toolTip.GetToolTip(control) == toolTip )
				return;
			else
				m_toolTip.SetToolTip(control, toolTip);
		}

		/// <summary>
		/// Each handler looks up the entry for the sender itself and this event type, so the sender
		/// must be the very instance that was registered.
		/// </summary>
		protected virtual void OnClick(object sender, System.EventArgs e)
		{
			// The check is made on the sender at event time, not at registration.
			Require.IsTrue( sender is Control );
			// The event type passed here must equal the one used when linking, because it forms
			// half of the lookup key; with a different value the lookup fails the missing-entry
			// contract.
			AttemptCommandExecution( sender, e, ControlEvents.Click );
		}

		protected virtual void OnDoubleClick(object sender, System.EventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.DoubleClick );
		}

		protected virtual void OnEnter(object sender, System.EventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.Enter );
		}

		/// <summary>
		/// The key handlers are not virtual, unlike the other handlers here, so subclasses cannot
		/// replace them.
		/// </summary>
		protected void OnKeyDown(object sender, KeyEventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.KeyDown );
		}

		protected void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.KeyPress );
		}

		protected void OnKeyUp(object sender, KeyEventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.KeyUp );
		}

		protected virtual void OnLayout(object sender, LayoutEventArgs e)
		{
			// The problem is that the Layout event is also raised by
			// the docking library and not only by user interface... (??)
			// .. so don't use this method
			AttemptCommandExecution( sender, e, ControlEvents.Layout );
		}

		/// <summary>
		/// Unlike most handlers here, this one and OnLayout do not require the sender to be a
		/// Control.
		/// </summary>
		protected virtual void OnLeave(object sender, EventArgs e)
		{
			// The missing-entry contract in the lookup still applies to the sender.
			AttemptCommandExecution( sender, e, ControlEvents.Leave );
		}

		protected virtual void OnMouseDown(object sender, MouseEventArgs e)
		{
			Require.IsTrue( sender is Control );
			// Commands receive the MouseEventArgs typed as EventArgs and must cast it to read
			// buttons or coordinates.
			AttemptCommandExecution( sender, e, ControlEvents.MouseDown );
		}

		protected virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.MouseMove );
		}

		protected virtual void OnMouseUp(object sender, MouseEventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.MouseUp );
		}

		protected virtual void OnMouseWheel(object sender, MouseEventArgs e)
		{
			Require.IsTrue( sender is Control );
			// The same path as the other mouse handlers, with the wheel delta carried in e.
			AttemptCommandExecution( sender, e, ControlEvents.MouseWheel );
		}

		/// <summary>
		/// Paint is raised on every redraw, so commands linked here are evaluated on each repaint.
		/// </summary>
		protected virtual void OnPaint(object sender, PaintEventArgs e)
		{
			Require.IsTrue( sender is Control );
			// Commands run synchronously inside this handler, so any drawing with e.Graphics has
			// to happen within ExecuteCommand.
			AttemptCommandExecution( sender, e, ControlEvents.Paint );
		}

		/// <summary>
		/// A size change raises both Resize and SizeChanged, so a command linked to both events is
		/// attempted twice.
		/// </summary>
		protected virtual void OnResize(object sender, EventArgs e)
		{
			Require.IsTrue( sender is Control );
			AttemptCommandExecution( sender, e, ControlEvents.Resize );
		}

		protected virtual void OnSizeChanged(object sender, EventArgs e)
		{
			Require.IsTrue( sender is Control );
			// Pairs are looked up under SizeChanged only, independently of any Resize entries for
			// the same control.
			AttemptCommandExecution( sender, e, ControlEvents.SizeChanged );
		}

		protected virtual void OnTextChanged(object sender, EventArgs e)
		{
			Require.IsTrue( sender is Control );
			// Raised for user typing and for programmatic changes alike, including changes made
			// through SetText.
			AttemptCommandExecution( sender, e, ControlEvents.TextChanged );
		}

		protected virtual void OnVisibleChanged(object sender, EventArgs e)
		{
			Require.IsTrue( sender is Control );
			// Also raised when SetVisible changes the value.
			AttemptCommandExecution( sender, e, ControlEvents.VisibleChanged );
		}

		protected virtual void OnValidated(object sender, EventArgs e)
		{
			Require.IsTrue( sender is Control );
			// Raised only after the control's validation has completed.
			AttemptCommandExecution( sender, e, ControlEvents.Validated );
		}

		protected virtual void OnLocationChanged(object sender, EventArgs e)
		{
			Require.IsTrue( sender is Control );
			// The lookup uses this control's own key, so commands linked on a parent control are
			// not reached from here.
			AttemptCommandExecution( sender, e, ControlEvents.LocationChanged );
		}
	}
}
