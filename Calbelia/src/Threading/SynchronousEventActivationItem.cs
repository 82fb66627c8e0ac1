/*
 * Synchronous activation item that calls an EventHandler with the stored sender and arguments when
 * run. Handler exceptions are logged and swallowed before base.Run executes, so waiting threads
 * are not stranded by a failing handler.
 */
using System;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
    [Serializable()]
    public class SynchronousEventActivationItem : SynchronousActivationItem
    {
        [NonSerialized]
        static Log Log = new Log();

        #region Constructon/Destructors.


        /// <summary>
        /// The base constructor runs implicitly, so the completion event exists before the item is
        /// queued.
        /// </summary>
        public SynchronousEventActivationItem(EventHandler handler, object sender, EventArgs args)
        {
            m_handler = handler;
            m_sender = sender;
            m_args = args;
        }
        #endregion

        #region Methods

		public override void Run(ActivationQueue queue)
		{
    		try
    		{
        		m_handler(m_sender, m_args);
    		}
    		catch (Exception e)
    		{
        		Log.Error(e);
    		}			
		    base.Run(queue);
		}
        #endregion

        #region Instance Attributes

        private EventHandler m_handler;
        private object m_sender;
        private EventArgs m_args;

        #endregion

    }
}
