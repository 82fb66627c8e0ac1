using System;
using System.Windows;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;
using Calbelia.Threading;
using Calbelia.Win32;

namespace Calbelia.Pen
{
	/// <summary>
	/// An IActivationItem that displays a message box.
	/// </summary>
    public class MessageBoxActivationItem : ActivationItem
    {
        #region Member Variables
        private string m_id;
        private Control m_control;
        private string m_text;
        private string m_caption;
        private MessageBoxButtons m_buttons;
        private MessageBoxIcon m_icon;
        [NonSerialized] private static Log Log = new Log();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the MessageBoxActvationItem
        /// </summary>
        /// <param name="id">An ID string to uniquely identify this item.</param>
        /// <param name="text">The text to display in the message box.</param>
        /// <param name="caption">The message box title</param>
        /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
        /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
        public MessageBoxActivationItem(string id, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            : this(id, null, text, caption, buttons, icon)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MessageBoxActvationItem
        /// </summary>
        /// <param name="id">An ID string to uniquely identify this item.</param>
        /// <param name="control">A control on whose thread the message box is shown.</param>
        /// <param name="text">The text to display in the message box.</param>
        /// <param name="caption">The message box title</param>
        /// <param name="buttons">One of the System.Windows.Forms.MessageBoxButtons values that specifies which buttons to display in the message box.</param>
        /// <param name="icon">One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon to display in the message box.</param>
        public MessageBoxActivationItem(string id, Control control, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            m_id = id;
            m_control = control;
            m_text = text;
            m_caption = caption;
            m_buttons = buttons;
            m_icon = icon;
        }
        #endregion

        #region Overrides of ActivationItem
        /// <summary>
        /// When the item gets to the head of the activation queue, the Run method
        /// is called in the context of the queue's thread.  In this case it calls
        /// System.Windows.Forms.MessageBox.Show to display the message.
        /// </summary>
        /// <param name="queue">The queue to run.</param>
        public override void Run(ActivationQueue queue)
        {
            // Invoke blocks until DoRun returns, and DoRun waits for the modal box to close. With
            // no control, the box is shown on the queue's thread.
            if (m_control != null && m_control.InvokeRequired == true)
            {
                m_control.Invoke(new Delegates.Void(DoRun), null);
            }
            else
            {
                DoRun();
            }

            // Only reached after the box has closed, so queued items show one at a time.
            queue.StartNext(this);
        }

        /// <summary>
        /// Overridden to immediately close the message box if this item has been canceled.
        /// </summary>
        /// <param name="isCurrent"></param>
        public override void Canceled(object context, bool isCurrent)
        {
            // Canceled can run while Show is still blocking. The handle is set only from
            // activation until Show returns, so cancelling a finished or not-yet-shown item closes
            // nothing.
            if (!m_messageBox.IsNull)
            {
                m_messageBox.Close();
            }
        }

        /// <summary>
        /// Gets the ID string as the hash key for this item.
        /// </summary>
        public override object Key
        {
            get { return m_id; }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the dialog result which is returned from the Show method.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
        }
        #endregion

        #region Helper Methods
        //
        // Helper method for Run.  This is where the real work is done.
        //
        private NativeWindowHandle m_messageBox = NativeWindowHandle.NullWindow;
        /// <summary>
        /// Abort is reported until Show returns, and also for a cancelled item.
        /// </summary>
        private DialogResult m_dialogResult = DialogResult.Abort;
        private void DoRun()
        {
            // The hook lives only as long as Show, so windows activated afterwards are not
            // captured.
            using (LocalCbtHook hook = new LocalCbtHook())
            {
                hook.IncludeFilters.Add(LocalCbtHook.DialogFilter);
                hook.WindowActivated += new LocalCbtHook.WindowEventHandler(OnMessageBoxActivated);
                m_dialogResult = MessageBox.Show(m_text, m_caption, m_buttons, m_icon);
                // Cleared right after Show returns, so a later cancel cannot close a stale handle.
                m_messageBox = NativeWindowHandle.NullWindow;
                // A box closed by cancellation reports Abort, not the result its Close produced.
                if (((IActivationItem)this).Status == ActivationItemStatus.Canceled)
                {
                    m_dialogResult = DialogResult.Abort;
                }
            }
        }

        private void OnMessageBoxActivated(NativeWindowHandle window)
        {
            // Only the first activated dialog whose title equals the caption is taken. Another
            // dialog with the same title, activated first, would be captured instead.
            if (m_messageBox.IsNull && window.Text == m_caption)
            {
                Log.MethodEntry(window.ClassName, window.Text);
                m_messageBox = window;
                window.SetForeground(true);
            }
        }
        #endregion
	}
}
