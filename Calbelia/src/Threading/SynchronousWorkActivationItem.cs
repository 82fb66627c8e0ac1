/*
 * Synchronous activation item that runs a parameterless WorkActivationHandler. Exceptions are
 * logged and swallowed, and base.Run(queue) follows in every case.
 */
using System;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
    [Serializable()]
    public class SynchronousWorkActivationItem : SynchronousActivationItem
    {
        [NonSerialized]
        static Log Log = new Log();

        #region Constructon/Destructors.
        public SynchronousWorkActivationItem(WorkActivationHandler handler) 
        {
            m_handler = handler;
        }
        #endregion

        #region Methods

		public override void Run(ActivationQueue queue)
		{
    		try
    		{
        		m_handler();
    		}
    		catch (Exception e)
    		{
        		Log.Error(e);
    		}			
		    base.Run(queue);
		}
        #endregion

        #region Instance Attributes

        private WorkActivationHandler m_handler;

        #endregion

    }
}
