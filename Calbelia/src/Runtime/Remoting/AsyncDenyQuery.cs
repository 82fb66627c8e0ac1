/*
 * Holds a yes/no answer that starts as accepted and turns to denied only through Deny. Accept
 * changes nothing, so a denial is never undone. The async variant adds an event that starts
 * unsignalled: Wait blocks until Set signals it, and it stays signalled afterward.
 */
using System;
using System.Threading;

namespace Calbelia.Runtime.Remoting
{
	[Serializable]
	public class DenyQuery : MarshalByRefObject, IQuery
	{
		public override object InitializeLifetimeService()
        {
            // A null lease from InitializeLifetimeService keeps the remoted query alive with no
            // lease expiry.
            return null;
        }
        public void Accept()
        {
        }
        public void Deny()
        {
            m_denied = true;
        }
        public bool Accepted
        {
            get { return !m_denied; }
        }
        public bool Denied
        {
            get { return m_denied; }
        }
        private bool m_denied = false;
	}
	[Serializable]
	public class AsyncDenyQuery : DenyQuery, IAsyncQuery
	{
		public bool Set()
        {
            return m_ready.Set();
        }
        public bool Wait()
        {
            return m_ready.WaitOne();
        }
        private ManualResetEvent m_ready = new ManualResetEvent(false);
	}
}
