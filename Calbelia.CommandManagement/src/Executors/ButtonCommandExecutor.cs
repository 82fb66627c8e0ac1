using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// This class should not be sealed.
	/// Any subclass should simply define:
	/// protected override void AttemptCommandExecution(object sender, EventArgs e);
	/// </summary>
	internal class ButtonCommandExecutor : ControlCommandExecutor
	{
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
			// Null is rejected first so the type check below cannot fail on a null and hide which
			// rule was broken.
			Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
			// Button events are all wired by the base class, so this override only narrows the
			// accepted control type.
			Require.IsTrue(controlInstance is Button);

			// There is only one registered event for this control at a this time.
			base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
		}


		//-------------------------------------------------
		protected override void UnlinkEventHandlerForControlEventPair(Object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
			// Unlinking must go through the same base wiring as linking, or the handler added
			// there would stay attached.
			Require.IsTrue(controlInstance is Button);
			base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
		}

		//-------------------------------------------------
		public override void SetColor(object controlInstance, Color color)
		{
			// No null check precedes this one, so a null instance fails here as a type mismatch
			// rather than as a null argument.
			Require.IsTrue(controlInstance is Button);
			Button target = (Button)controlInstance;
			Trace.Assert(target != null); //This assertion should always be true.

			// Request the object to change its color.
			target.BackColor = color;
		}

		/// <summary>
		/// Sets the index into the button's image list; which image shows depends on the list
		/// assigned to the button.
		/// </summary>
		public override void SetImageIndex(object controlInstance, int imageIndex)
		{
			Require.IsTrue(controlInstance is Button);
			Button target = (Button)controlInstance;
			Trace.Assert(target != null); //This assertion should always be true.

			// Request the object to change its image.
			target.ImageIndex = imageIndex;
		}
	}//end class ButtonCommandExecutor
}//end namespace
