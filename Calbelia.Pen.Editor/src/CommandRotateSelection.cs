/*
 * Supplies the rotation angle, as a float in degrees, that rotate-selection commands receive,
 * along with their tooltips. One context maps a fixed rotation choice to -90, +90 or an angle
 * typed into a dialog. The left and right contexts read the angle from the editing toolbar and
 * negate it for the left turn. Each value is computed when CommandArgs is read.
 */
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.PageEditor;
using System.Windows.Forms;

namespace Calbelia.Pen.Editor
{
    /// <summary>
    /// CommandRotateSelectionContext.
    /// </summary>
    public class CommandRotateSelectionContext : DefaultCommandContext {

        private RotationType    m_rotationType;

        // constructor
        public CommandRotateSelectionContext (object control,
            AbstractEvents			eventType,
            RotationType rotationType,
            EditorController        controller)
            : base (control, eventType, controller) {
            m_rotationType = rotationType;
        }

        public override object CommandArgs {
            get {
                switch (m_rotationType) {
                    case RotationType.Left_90 :
                        // Left turns are negative: Left_90 gives -90.0f and Right_90 gives 90.0f.
                        return -90.0f;
                    case RotationType.Right_90 :
                        return 90.0f;
                    case RotationType.Custom :			
                        // Custom opens a modal dialog every time the arguments are read; only an
                        // OK result returns its angle, cast to float.
                        RotationAngleDialog dlg = new RotationAngleDialog ();					
                        if (dlg.ShowDialog () == DialogResult.OK) {
                            return (float)dlg.Angle;
                        }

                        // A cancelled dialog, like any enum value not listed here, falls through
                        // to 0.0f, a rotation of zero degrees.
                        break;
                }

                return 0.0f;
            }
        }

        public override string ToolTip {		
            get {
                // The resource key is built from the enum name, so Left_90 looks up
                // CommandRotateLeft_90SelectionToolTip; each enum value needs a matching resource
                // entry.
                string s = "CommandRotate" + m_rotationType.ToString () + "SelectionToolTip";				
                return Pen.Resources.Manager.GetString (s);
            }
        }
    }

    public class CommandRotateSelectionLeftContext : DefaultCommandContext {

        /// <summary>
        /// Constructor.
        /// </summary>	
        public CommandRotateSelectionLeftContext (object	    control,
            AbstractEvents			eventType,
            EditorController controller)
            : base (control, eventType, controller) {
        }	

        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs {
            get {	
                // Negated so the same toolbar angle turns the other way: a toolbar angle of 45
                // yields -45.0f.
                return (float)-m_controller.View.EditionToolBar.Angle;
            }
        }

        /// <summary>
        /// ToolTip text.
        /// </summary>
        override public string ToolTip {		
            get {
                return string.Format (Resources.Manager.GetString("CommandRotateSelectionToolTip"), 
                    (float)-m_controller.View.EditionToolBar.Angle);
            }
        }
    }

    public class CommandRotateSelectionRightContext : DefaultCommandContext {

        /// <summary>
        /// Constructor.
        /// </summary>	
        public CommandRotateSelectionRightContext (object	 control,
            AbstractEvents			eventType,
            EditorController controller)
            : base (control, eventType, controller) {
        }	

        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs {
            get {	
                // Uses the toolbar angle unchanged, so 45 yields 45.0f; the tooltip below formats
                // that same value into its resource string.
                return (float)m_controller.View.EditionToolBar.Angle;
            }
        }

        /// <summary>
        /// ToolTip text.
        /// </summary>
        override public string ToolTip {		
            get {
                return string.Format (Resources.Manager.GetString("CommandRotateSelectionToolTip"), 
                    (float)m_controller.View.EditionToolBar.Angle);
            }
        }
    }
}
