using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This class provides a default implementation of a command invocation context
	/// </summary>
	public class DefaultCommandInvocationContext : ICommandInvocationContext 
	{
		/// <summary>
		/// Activated passes this value into Enabled, so by default activation follows
		/// Enabled(true).
		/// </summary>
		public const bool ActivatedDefault	= true; 
		public const bool VisibleDefault		= true; 
		public const bool EnabledDefault		= true; 
		/// <summary>
		/// Marked returns this constant whatever the command state, so controls are unpressed by
		/// default.
		/// </summary>
		public const bool MarkedDefault		= false; 
		public const bool AllowDropDefault	= true; 

		private object m_control							    = null;
		/// <summary> Reference to an event type associated with this context; this reference is immutable</summary>
		private AbstractEvents m_eventType			= null;

		/// <summary>
		/// For subclasses only; the control and event type stay null.
		/// </summary>
		protected DefaultCommandInvocationContext()
		{
		}

		/// <summary>
		/// Builds a context with no control; ControlInstance can be set later.
		/// </summary>
		public DefaultCommandInvocationContext(AbstractEvents eventType) : this(null, eventType)
      {
      }

      public DefaultCommandInvocationContext(object control, AbstractEvents eventType) 
		{
			m_control = control;
			m_eventType = eventType;
		}

		#region ICommandInvocationContext Members

		/// <summary>
		/// Invocation context's control instance
		/// </summary>
		public object ControlInstance
		{
         get
         {
            return m_control;
         }
         
				set
				{
					m_control = value;
				}
		}

		/// <summary>
		/// Invocation context's event type
		/// </summary>
		public AbstractEvents EventType
		{
			// No setter, so the event type is fixed at construction.
			get
			{
				return m_eventType;
			}
		}

		/// <summary>
		/// Indicates whether control must be visible
		/// </summary>
		/// <param name="commandRunnable">True if the command can be run</param>
		public virtual bool Visible(bool commandRunnable) { return(VisibleDefault); }
		
		/// <summary>
		/// Indicates whether control must be enabled
		/// </summary>
		/// <param name="commandRunnable">True if the command can be run</param>
		public virtual bool Enabled(bool commandRunnable) { return(commandRunnable); }
		
		/// <summary>
		/// Indicates whether control must be marked
		/// </summary>
		/// <param name="commandRunnable">True if the command can be run</param>
		public virtual bool Marked(bool commandRunnable) { return(MarkedDefault); }
		
		/// <summary>
		/// Indicates whether control must accept drop objects
		/// </summary>
		/// <param name="commandRunnable">True if the command can be run</param>
		public virtual bool AllowDrop(bool commandRunnable) { return(commandRunnable); }

		/// <summary>
		/// Indicates how to handle DragEnter events
		/// </summary>
		/// <param name="sender">Object that sent the DragEnter event</param>
		/// <param name="e">Arguments to the DragEnter event</param>
		/// <returns>DragDropEffects specifying the user feedback to be displayed in response to the event</returns>
      public virtual DragDropEffects DragEnter(object sender, DragEventArgs e)
      {
         // Offers every effect but None, so the drop source chooses the one it allows.
         return(DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll | DragDropEffects.Link);
      }

		/// <summary>
		/// Indicates how to handle DragOver events
		/// </summary>
		/// <param name="sender">Object that sent the DragOver event</param>
		/// <param name="e">Arguments to the DragOver event</param>
		/// <returns>DragDropEffects specifying the user feedback to be displayed in response to the event</returns>
      public virtual DragDropEffects DragOver(object sender, DragEventArgs e)
      {
			return(DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll | DragDropEffects.Link);
      }
    
		/// <summary>
		/// Handles DragLeave events
		/// </summary>
		/// <param name="sender">Object that sent the DragLeave event</param>
		/// <param name="e">Arguments to the DragLeave event</param>
      public virtual void DragLeave(object sender, EventArgs e)
      {
      }
    
		/// <summary>
		/// Invoked when an activated event occurs on a requestor
		/// </summary>
		/// <param name="sender">Object that generated the Activated event</param>
		/// <param name="args">Event arguments</param>
		/// <returns>True if the command sourced by this event should be executed.  Enabled state of the command will be used to determine command eligibility</returns>
      public virtual bool Activated(object sender, EventArgs args) 
      { 
         // Goes through Enabled, so a subclass overriding Enabled also changes whether activation
         // runs the command.
         return(Enabled(ActivatedDefault)); 
      }

		/// <summary>
		/// Argument list associated with a command to be passed to the command when run
		/// </summary>
		public virtual object CommandArgs { get { return(null); } }

		/// <summary>
		/// Requestor that invokes the ToolTip event
		/// </summary>
      public virtual object ToolTipTarget { get { return(null); } }

		/// <summary>
		/// ToolTip string
		/// </summary>
      public virtual string ToolTip { get { return(null); } }

		/// <summary>
		/// Text string
		/// </summary>
      public virtual string Text { get { return(null); } }

		/// <summary>
		/// Default Text string
		/// </summary>
      public virtual string DefaultText { get { return(null); } }

		/// <summary>
		/// ImageIndex value
		/// </summary>
      public virtual int ImageIndex { get { return(CommandManager.NO_IMAGE); } }

		/// <summary>
		/// Default ImageIndex value
		/// </summary>
      public virtual int DefaultImageIndex { get { return(CommandManager.NO_IMAGE); } }

		/// <summary>
		/// Color to be applied to the controlInstance
		/// </summary>
      public virtual Color Color { get { return(Color.Empty); } }

		/// <summary>
		/// Default Color to be applied to the controlInstance
		/// </summary>
      public virtual Color DefaultColor { get { return(Color.Empty); } }

		#endregion
	}

}
