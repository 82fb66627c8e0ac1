using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Remoting;

using Calbelia.Pen.Lpls;
using Calbelia.Runtime.Remoting;

using Bridge = Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Device.Server
{
    // Error is the platform's (Calbelia.Pen.Lpls), not Calbelia.Pen.Device.Error, which the namespace would find first.
    using Error = Calbelia.Pen.Lpls.Error;

    /// <summary>
    /// An collection of <see cref="Page"/> objects. Page objects
    /// in the collection represent closed <see cref="Book"/> active
    /// evmetix pages. This distintion is defined by the diferent books
    /// instances a note pad manage during a usage session. The 
    /// collection organises the pages in: new pages, old pages and 
    /// transferred pages. <see cref="ITransaction"/> interface defines
    /// their properties.
    /// </summary>
    internal class PageList : PenData, IPageList
    {
        #region Builder

        /// <summary>
        /// Only the owning pen is passed on to the base class; the page store itself comes from the
        /// pen through LplsTransactions.
        /// </summary>
        public PageList( Pen pen ) : base( pen )
        {
        }

        #endregion

        #region Access to base class

        protected override Bridge.ITransactions LplsTransactions
        {
            // The base class reads its items from the pen's page list, so this list always follows
            // the pen it was built with.
            get { return ( Pen as Pen ).LplsPageList; }
        }

        protected override ITransactionId GetId( object lplsItem )
        {
            // A page identifier is built from the underlying pen page, so two items from the same
            // pen page map to the same id.
            return Page.BuildId( lplsItem as Bridge.IPenPage );
        }

        protected override bool GetIsNetworkBased( object lplsItem )
        {
            // Pages held by this list are always local; none of them is reported as network based.
            return false;
        }

        protected override ITransaction CreateItem( ITransactionId id )
        {
            return new Page( this, id );
        }

        internal override void OnPenLocalStrokesDeleting()
        {
            // Page-specific cleanup runs before the base class handles the deletion, while the
            // strokes still exist.
            PreDeleteStrokes();
            base.OnPenLocalStrokesDeleting();
        }

        internal override void OnPenLocalStrokesDeleted()
        {
            // Page-specific cleanup runs after the strokes are gone and before the base class
            // finishes its own handling.
            PostDeleteStrokes();
            base.OnPenLocalStrokesDeleted();
        }

        #endregion 

        #region IPageList members

        /// <summary>
        /// Recent page count.
        /// <see cref="ITransaction.HasRecentData"/>.
        /// </summary>
        public int RecentPageCount
        {
            // Counts pages, not strokes: each page with at least one recent stroke adds one,
            // whatever its stroke count.
            get { return GetCount( _RecentPageCount ); }
        }

        /// <summary>
        /// Recent stroke count.
        /// </summary>
        public int RecentStrokeCount
        {
            // Sums the recent strokes of every page, so three pages with 2, 0 and 5 strokes give
            // 7.
            get { return GetCount( _RecentStrokeCount ); }
        }

        /// <summary>
        /// Number of pages to be processed by the synchronization.
        /// <see cref="ITransaction.ToBeProcessed"/>.
        /// </summary>
        public int ToBeProcessedCount
        {
            // Each page still flagged as to be processed adds one.
            get { return GetCount( _ToBeProcessedCount ); }
        }

        #endregion

        /// <summary>
        /// Returns an array of <see cref="Stroke.LogicalAddress"/>.
        /// </summary>
        /// <param name="transactions">
        /// Transactions containers.
        /// </param>
        public static string[] GetLogicalAddresses( params ITransaction[] transactions )
        {
            // The result has one entry per transaction, in the same order, holding its id text; an
            // empty argument gives an empty array.
            string[] strArray = new string[transactions.Length];

            int i = 0;
            foreach( ITransaction transaction in transactions )
                strArray[i++] = transaction.Id.ToString();

            return strArray;
        }

        #region Completion 

        /// <summary>
        /// Completes the book page logically located at & if any.
        /// </summary>
        /// <param name="logicalZeroBasedAddress">
        /// Zero based logical address.
        /// </param>
        /// <param name="errorCode">
        /// Exception that occured when walking the page otherwise 
        /// <see cref="ErrorCode.None"/>.
        /// </param>
        /// <param name="errorMessage">
        /// Message of the exception that occured 
        /// when walking the page otherwise an empty string.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompleteLogicalPage( string logicalZeroBasedAddress, ErrorCode errorCode, string errorMessage, Page.CompletionHandler completionHandler )
        {
            // An address that matches no recent page is ignored without an error.
            Page page = GetZeroBasedRecentPage( logicalZeroBasedAddress );

            if( page != null )
            {
                page.Complete( errorCode, errorMessage, completionHandler );
            }
        }

        /// <summary>
        /// Completes the book pages selected by their logical & (if any) addresses.
        /// </summary>
        /// <param name="logicalZeroBasedAddresses">Zero based logical addresses array.</param>
        /// <param name="errorCode">
        /// Exception that occured when walking the page otherwise 
        /// <see cref="ErrorCode.None"/>.
        /// </param>
        /// <param name="errorMessage">
        /// Message of the Exception that occured 
        /// when walking the page otherwise an empty string.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompleteLogicalPages( string[] logicalZeroBasedAddresses, ErrorCode errorCode, string errorMessage, Page.CompletionHandler completionHandler )
        {
            // Each address is completed on its own, so an address that finds no page does not stop
            // the rest.
            foreach( string logicalAddress in logicalZeroBasedAddresses )
                CompleteLogicalPage( logicalAddress, errorCode, errorMessage, completionHandler );
        }

        /// <summary>
        /// Completes the book page from its physically located & if any.
        /// </summary>
        /// <param name="page">
        /// Book page to complete.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompletePhysicalPage( Page page, Page.CompletionHandler completionHandler )
        {
            // The error code and message are taken from the given page, and every pending page at
            // its physical address gets the same outcome.
            CompletePhysicalPage( page.Id.ToString(), Error.ToErrorCode( page.Completed ), page.ErrorMessage, completionHandler );
        }

        /// <summary>
        /// Completes the book pages located at the & physical address(es).
        /// </summary>
        /// <param name="zeroBasedAddress">
        /// Zero based address.
        /// </param>
        /// <param name="errorCode">
        /// Exception that occured when walking the page otherwise 
        /// <see cref="ErrorCode.None"/>.
        /// </param>
        /// <param name="errorMessage">
        /// Message of the Exception that occured 
        /// when walking the page otherwise an empty string.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompletePhysicalPage( string zeroBasedAddress, ErrorCode errorCode, string errorMessage, Page.CompletionHandler completionHandler )
        {
            // The pending pages are read once here, so pages that become pending during the loop
            // are not visited.
            ITransaction[] transactions = ToBeProcessed;
            if( transactions.Length == 0 )
                return;

            // Matching uses only the physical part of the address, so every copy at that location
            // is completed.
            PageId pageId = new PageId(zeroBasedAddress);

            foreach (ITransaction transaction in transactions)
            {
                Page page = (Page)transaction;
                if (page.PageId.PhysicalAddress == pageId.PhysicalAddress)
                    page.Complete(errorCode, errorMessage, completionHandler);
            }
        }

        /// <summary>
        /// Completes the book pages located at the & physical address(es).
        /// </summary>
        /// <param name="addresses">Addresses array.</param>
        /// <param name="errorCode">
        /// Exception that occured when walking the page otherwise 
        /// <see cref="ErrorCode.None"/>.
        /// </param>
        /// <param name="errorMessage">
        /// Message of the Exception that occured 
        /// when walking the page otherwise an empty string.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompletePhysicalPages( string[] addresses, ErrorCode errorCode, string errorMessage, Page.CompletionHandler completionHandler )
        {
            foreach( string address in addresses )
                CompletePhysicalPage( address, errorCode, errorMessage, completionHandler );
        }

        /// <summary>
        /// Completes the book pages that have been relocated by the
        /// book instance manager.
        /// </summary>
        /// <param name="relocatedAddresses">
        /// Relocated addresses.
        /// </param>
        /// <param name="errorCode">
        /// Exception that occured when walking the page otherwise 
        /// <see cref="ErrorCode.None"/>.
        /// </param>
        /// <param name="errorMessage">
        /// Message of the Exception that occured 
        /// when walking the page otherwise an empty string.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompleteRelocatedPages( string[] relocatedAddresses, ErrorCode errorCode, string errorMessage, Page.CompletionHandler completionHandler )
        {
            // Addresses are made zero based once and then used twice: first to find recent pages
            // by logical address, then pending pages by physical address.
            string[] zeroBasedAddresses = PageId.MakeZeroBasedAddresses( relocatedAddresses );
            CompleteLogicalPages( zeroBasedAddresses, errorCode, errorMessage, completionHandler );
            CompletePhysicalPages( zeroBasedAddresses, errorCode, errorMessage, completionHandler );
        }

        /// <summary>
        /// Completes to be processed pages with the same physical address
        /// than the processed page(s).
        /// </summary>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompletePagesHavingSamePhysicalAddressAsProcessedPages( Page.CompletionHandler completionHandler )
        {
            // Returns early when nothing is pending, so the processed pages are not walked.
            if( ToBeProcessedCount == 0 )
                return;

            foreach( ITransaction transaction in Processed )
            {
                Page page = (Page)transaction;

                // Each processed page passes its own completion result to the pending pages at the
                // same physical address.
                CompletePhysicalPage( page, completionHandler );
                // The handler may complete the remaining pages, so the walk stops as soon as
                // nothing is pending.
                if( /*Completed from completionHandler*/ToBeProcessedCount == 0 )
                    break;
            }
        }

        /// <summary>
        /// Complete all to be processed book pages.
        /// </summary>
        /// <param name="errorCode">
        /// Exception that occured when walking the page otherwise 
        /// <see cref="ErrorCode.None"/>.
        /// </param>
        /// <param name="errorMessage">
        /// Message of the exception that occured 
        /// when walking the page otherwise an empty string.
        /// </param>
        /// <param name="completionHandler">
        /// Completion handler.
        /// <see cref="Page.Complete"/>.
        /// </param>
        public void CompleteAll( ErrorCode errorCode, string errorMessage, Page.CompletionHandler completionHandler )
        {
            // A snapshot of the pending pages is taken first, so completing a page during the loop
            // does not change the set being walked.
            ITransaction[] transactions = ToBeProcessed;
            foreach( ITransaction transaction in transactions )
            {
                Page page = (Page)transaction;
                page.Complete( errorCode, errorMessage, completionHandler );
            }
        }

        #endregion

        #region Sub tools

        private Bridge.IPenManager LplsPenManager
        {
            get { return ( Pen as Pen ).LplsPenManager; }
        }

        private Synchronizer RealSynchronizer
        {
            get { return (Synchronizer)Engine.Synchronizer; }
        }

        internal bool PadFilterEnabled
        {
            get { return LplsPenManager.PadFilterEnabled; }
        }

        internal bool PadMissingPagesDisabled
        {
            // True only when the pad filter is on and the synchronizer also hides the missing pad
            // warning.
            get { return PadFilterEnabled && RealSynchronizer.PadMissingWarningHidden; }
        }

        private int _RecentPageCount( ITransaction item )
        {
            // Used with GetCount to give the number of pages having at least one recent stroke.
            return ( ( Page )item ).RecentStrokeCount > 0 ? 1 : 0;
        }

        private int _RecentStrokeCount( ITransaction item )
        {
            return ( ( Page )item ).RecentStrokeCount;
        }

        private int _ToBeProcessedCount( ITransaction item )
        {
            // Used with GetCount to give the number of pages still pending.
            return item.ToBeProcessed ? 1 : 0;
        }

        private ArrayList GetRecentPagesAtPhysicalAddress(string physicalAddress)
        {
            ArrayList pages = new ArrayList();

            // The items are read under SyncRoot so the list cannot change while it is being
            // scanned.
            lock (SyncRoot)
            {
                foreach (IPage page in m_items)
                {
                    // Pages without recent data are skipped, so the result holds only recent pages
                    // at that physical address.
                    if (((ITransaction)page).HasRecentData)
                    {
                        if (page.PageId.PhysicalAddress == physicalAddress)
                            pages.Add(page);
                    }
                }
            }

            return pages;
        }

        /// <summary>
        /// Gets the recent page located at a zero based address.
        /// </summary>
        /// <param name="zeroBasedAddress">Paper address modulo pad page amount</param>
        /// <returns>The page with the requested address</returns>
        private Page GetZeroBasedRecentPage(string zeroBasedAddress)
        {
            PageId pageId = new PageId(zeroBasedAddress);
            // The copy number picks one recent page among those sharing a physical address.
            int pageCopyNumber = pageId.CopyNumber;

            if (Pen.PlatformId == PlatformId.OpenPen)
            {
                ArrayList pages = GetRecentPagesAtPhysicalAddress(pageId.PhysicalAddress);

                if (pages.Count > 0 && pageCopyNumber < pages.Count)
                {
                    // Sorting by copy number lets the copy number be used as an index: copy 0 is
                    // the lowest numbered recent page.
                    pages.Sort(new CopyNumberComparer());
                    // The copy number is used directly as a list index, so it has to be below the
                    // number of recent pages found at that address.
                    return pages[pageCopyNumber] as Page;
                }
            }
            else if ( pageCopyNumber == 0 )
            {
                Page page = Get( pageId ) as Page;
                // A page that exists but has no recent data is treated the same as no page, and
                // null is returned.
                if ( ( page != null ) && page.HasRecentData )
                {
                    return page;
                }
            }
            return null;
        }

        private class CopyNumberComparer : IComparer
        {
            public int Compare(object page1, object page2)
            {
                int cn1 = (page1 as IPage).PageId.CopyNumber;
                int cn2 = (page2 as IPage).PageId.CopyNumber;

                // Gives ascending copy number order: negative when the first page has the lower
                // copy number.
                return (cn1 - cn2);
            }
        }

        #endregion        
    }
}
