/*
 * Synchronous activation item that passes stored state to an ObjectHandler when run. A failing
 * handler is logged rather than propagated, and base.Run(queue) always follows.
 */
using System;
using ObjectHandler = Calbelia.Delegates.ObjectHandler;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
    [Serializable()]
    public class SynchronousObjectActivationItem : SynchronousActivationItem
    {
        [NonSerialized]
        static Log Log = new Log();

        #region Constructon/Destructors.


        public SynchronousObjectActivationItem(ObjectHandler handler, object state) : base()
        {
            m_handler = handler;
            m_state = state;
        }
        #endregion

        #region Methods

		public override void Run(ActivationQueue queue)
		{
    		try
    		{
        		m_handler(m_state);
    		}
    		catch (Exception e)
    		{
        		Log.Error(e);
    		}			
		    // Runs after the try/catch whether or not the handler threw.
		    base.Run(queue);
		}
        #endregion

        #region Instance Attributes

        private ObjectHandler m_handler;
        private object m_state;

        #endregion

    }
}
