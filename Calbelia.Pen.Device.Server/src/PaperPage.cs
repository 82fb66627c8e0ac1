/*
 * Exposes one paper page from the platform paper API as a remote object whose properties callers
 * read while Refresh swaps the underlying item. Refresh asks the paper manager for the page at an
 * address, then rebuilds the display name from whatever item it now holds. Every property and
 * Refresh lock on the instance, so a reader never sees m_name out of step with m_lplsItem during a
 * refresh. While no item is held, properties return neutral values instead of failing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Text;
using static Calbelia.Pen.Device.Server.Resources;
using Calbelia.Pen.Lpls.PaperApi;
using Calbelia.Runtime.Remoting;

using Log4Pen = Calbelia.Diagnostics.Log.Log;
using Bridge = Calbelia.Pen.Lpls.PaperApi;

namespace Calbelia.Pen.Device.Server
{
    /// <summary>
    /// Paper page implementation.
    /// </summary>
    internal class PaperPage : RemoteObject, IPaperPage
    {
        #region Debug

        [NonSerialized]
        private static Log4Pen Log = new Log4Pen();

        #endregion

        #region Private members

        /// <summary>
        /// Platform page, null until a Refresh with a pad succeeds; it stays unchanged when a later
        /// Refresh has no pad or its lookup fails.
        /// </summary>
        private Bridge.IPage m_lplsItem;
        /// <summary>
        /// Cached display name, set only by Refresh through BuildName so that it matches
        /// m_lplsItem.
        /// </summary>
        private string m_name;

        #endregion

        #region IPaperPage members

        public string Name
        {
            get
            {
                string name;

                lock ( this )
                {
                    name = m_name;
                }

                return name;
            }
        }

        public string NotePadName
        {
            get
            {
                string name;

                lock ( this )
                {
                    name = ( m_lplsItem == null ) ? string.Empty:m_lplsItem.NotePadName;
                }

                return name;
            }
        }

        public string PageNumber
        {
            get
            {
                string name;

                lock ( this )
                {
                    name = ( m_lplsItem == null ) ? string.Empty:m_lplsItem.PageNumber;
                }

                return name;
            }
        }

        public string PaperCategory
        {
            get
            {
                string category;

                lock ( this )
                {
                    category = ( m_lplsItem == null ) ? string.Empty:m_lplsItem.PaperCategory;
                }

                return category;
            }
        }

        public Size EvmetixSize
        {
            get
            {
                Size size;

                lock ( this )
                {
                    size = ( m_lplsItem == null ) ? Size.Empty:new Size( m_lplsItem.PhysicalPageWidth, m_lplsItem.PhysicalPageHeight );
                }

                return size;
            }
        }

        public int TotalPageCount
        {
            get
            {
                int count;

                lock ( this )
                {
                    // -1 rather than 0 marks that no page item is held, so that case can be told
                    // apart from a page whose total count is zero.
                    count = ( m_lplsItem == null ) ? -1:m_lplsItem.TotalPageCount;
                }

                return count;
            }
        }

        public string DefaultService
        {
            get
            {
                string defaultService;

                lock ( this )
                {
                    defaultService = ( m_lplsItem == null ) ? string.Empty:m_lplsItem.DefaultService;
                }

                return defaultService;
            }
        }

        public string[] Services
        {
            get
            {
                string[] services;

                lock ( this )
                {
                    // A fresh empty array keeps callers from getting null when no item is held.
                    services = ( m_lplsItem == null ) ? new string[0]:m_lplsItem.Services;
                }

                return services;
            }
        }

        #endregion IPaperPage members

        #region Notifications

        internal void Refresh( Bridge.IPaperManager paperManager, string pageAddress, bool hasPad )
        {
            lock ( this )
            {
                try
                {
                    // Without a pad the previous item is kept, not cleared.
                    if ( hasPad )
                    {
                        m_lplsItem = paperManager.GetPage( pageAddress );
                    }
                }
                catch ( COMException e )
                {
                    // A COMException from the lookup is logged with the address and swallowed, so
                    // the old item stays in place.
                    Log.ErrorId( pageAddress, e );
                }
                finally
                {
                    // Runs in finally so the name is rebuilt even when the lookup throws, keeping
                    // it consistent with the item that remains.
                    m_name = BuildName( m_lplsItem );
                }
            }
        }

        #endregion

        #region Name handling

        private static string BuildName( Bridge.IPage lplsItem )
        {
            // Localized fallback name in the current UI culture, returned alone when there is no
            // item and used as the start when the note pad name is empty.
            string name = Manager.GetString( "LocalTransaction", Calbelia.Pen.Configuration.CurrentUICulture );

            if ( lplsItem == null )
                return name;

            string notePadName = lplsItem.NotePadName;
            StringBuilder receiver = new StringBuilder( notePadName.Length == 0 ? name:notePadName );

            // A page that offers the new-book service is named by the pad name plus that service
            // label, and its page number is left out.
            foreach( string service in lplsItem.Services )
                if( service == "evmetix::newbook" )
                {
                    receiver.AppendFormat( " ({0})", Manager.GetString( "ServiceNewBook" ) );

                    return receiver.ToString();
                }

            // Otherwise a non-empty page number is formatted through the PageNumber resource and
            // appended after a dash, giving the pad name, then " - ", then the formatted number;
            // an empty number leaves just the pad name.
            string pageNumber = lplsItem.PageNumber;
            if( pageNumber.Length != 0 )
                receiver.AppendFormat( " - {0}", String.Format( Manager.GetString( "PageNumber" ), pageNumber ) );

            return receiver.ToString();
        }

        #endregion
    }
}
