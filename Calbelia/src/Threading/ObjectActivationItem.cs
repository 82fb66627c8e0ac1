/*
 * Activation item that calls an ObjectHandler with the state given at construction when a queue
 * runs it. An exception from the handler is logged and swallowed, so base.Run(queue) still runs
 * afterwards.
 */
using System;
using ObjectHandler = Calbelia.Delegates.ObjectHandler;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
    [Serializable()]
    public class ObjectActivationItem : ActivationItem
    {
        [NonSerialized]
        static Log Log = new Log();

        #region Constructon/Destructors.


        public ObjectActivationItem(ObjectHandler handler, object state)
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
		    // Placed after the try/catch so the base step runs whether or not the handler threw.
		    base.Run(queue);
		}
        #endregion
        #region Instance Attributes

        private ObjectHandler m_handler;
        private object m_state;

        #endregion

    }
}
