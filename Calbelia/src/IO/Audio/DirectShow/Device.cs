/*
 * Wraps a COM moniker for a DirectShow device. It reads the device's display name once at
 * construction and creates filter instances from the moniker on request. Disposal, which the
 * finalizer also reaches with false, drops the moniker reference.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

using Calbelia.Diagnostics.Log;
using Calbelia.IO.Audio.DirectShow.Interop;

namespace Calbelia.IO.Audio.DirectShow
{
    public class Device : Finalizable
    {
        #region Constructors

        public Device(IMoniker moniker)
        {
            m_moniker = moniker;
            // Read eagerly; if the read fails, the name stays empty for the object's lifetime.
            m_friendlyName = GetFriendlyName();
        }

        #endregion

        #region Overriden Protected Methods

        protected override void Dispose(bool disposing)
        {
            Log.MethodEntry(disposing);
            if( m_moniker != null )
            {
                m_moniker = null;
            }
            // GetTotalMemory(true) forces a full collection before returning; its result is
            // discarded.
            GC.GetTotalMemory(true);
            Log.MethodExit();
        }

        #endregion

        public override string ToString()
        {
            return m_friendlyName;
        }

        #region Properties

        public string FriendlyName { get { return m_friendlyName; } }
        #endregion

        public Filter CreateFilterInstance()
        {
            // Each call returns a new Filter sharing this moniker; after Dispose the moniker is
            // null.
            return new Filter(m_moniker);
        }

        #region Private Methods

        private string GetFriendlyName()
        {
            object bag = null;
            object val = null;
            try
            {
                Guid iid = new Guid(typeof(IPropertyBag).GUID.ToByteArray());
                // Binds the moniker to its property bag and reads the FriendlyName entry. Any
                // exception yields an empty string, and a value that is not a string yields null.
                m_moniker.BindToStorage(null, null, ref iid, out bag);
                (bag as IPropertyBag).Read("FriendlyName", ref val, IntPtr.Zero);

                return val as string;
            }
            catch( Exception )
            {
                return string.Empty;
            }
            finally
            {
                if( bag != null )
                {
                    bag = null;
                }
            }
        }

        #endregion

        #region Fields

        private string m_friendlyName;

        private IMoniker m_moniker;

        #endregion

        #region Logging

        [NonSerialized]
        private static Log Log = new Log();

        #endregion
    }
}
