#region Imports
using System;
using System.Threading;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
#endregion
namespace Calbelia {
	/// <summary>
	/// Base type for the disposable idiom. Clients derive their Disposable types from this base
	/// type to take advantage of the parts of the pattern common to all Disposable types.  
	/// </summary>
	/// <remarks>
	/// <c>Disposable</c> is a base type (stereotype) to be used by clients that implement
	/// the Disposable pattern. The intent here is that clients derive their types from <c>Disposable</c>
	/// to take advantage of the portion of the pattern that is common to all types that implement
	/// it.<br></br>
	/// Briefly, the idea here is to let <c>Disposable</c> derived classes get on with specific
	/// implementation by spiriting away by some of the "boiler plate", as low level as possible in the 
	/// inheritance hierarchy - making obvious things even more obvious and keeping staightforward
	/// things that way.<br></br>
	/// <c>Disposable</c> derived classes need to override nothing more than <c>Dispose(bool)</c>,
	/// which forms the <see cref="IDisposable">IDisposable</see> contract.
	/// </remarks>
	[Serializable]
	public abstract class Disposable : IDisposable {

		#region Imports

		#region Logging

		/// <summary>
		/// This is static, so logging still works after the instance has been disposed.
		/// </summary>
		[NonSerialized] private static readonly Diagnostics.Log.Log Log = new Diagnostics.Log.Log();

		#endregion

		#endregion

		/// <summary>
		/// Initializes an instance.
		/// </summary>
		public Disposable()
		{
		}

		#region IDisposable Members

		/// <summary>
		/// Perform object finalization.
		/// </summary>
		public void Dispose()
		{
			Log.MethodEntry();

			// The exchange sets the flag and reads its old value in one atomic step. So when
			// several threads call Dispose at once, exactly one of them goes on to run
			// Dispose(true), and every later call returns here.
			if (Interlocked.CompareExchange(ref m_disposed, 1, 0) == 1)  // Go away if we're already disposed
				return;
		
			// The flag is already set before the derived cleanup runs. If Dispose(true) throws, it
			// is never run again, and the finalizer is not suppressed.
			Dispose(true);
			// After an explicit dispose, the finalizer has nothing left to do. Suppressing it also
			// keeps the object off the finalization queue.
			GC.SuppressFinalize(this);

			Log.MethodExit();
		}

		#endregion

		/// <summary>
		/// This method should be overridden in a derived class to perform specific
		/// object <c>Dispose</c> semantics.  A derived class should<ol>
		/// <li> Check <c>disposing</c> to determine on what path it is being called - 
		///	if <c>disposing</c> is <b>true</b> it is being called during normal program flow contrasted
		///	to <b>false</b> denoting the finalizer thread path.  Objects garnered in <c>Dispose</c>
		///	are those that have loss conditions tied to the duration of the calling program - which is
		///	most things;</li>
		///	<li> Do it's own finalization work;</li>
		///	<li> Not execute its finalization work again if re-entered.  <c>Disposable</c> will take
		///	care of making sure the derived logic is not repeated, so there is no need to do anything 
		///	but implement their own finalization.</li>
		/// </ol>
		/// </summary>
		/// <param name="disposing">
		/// Indicates whether
		/// <c>Dispose</c> is being called from normal program flow <code>(disposing = true)</code> or
		/// from the finalizer thread <code>(disposing = false)</code></param>
		protected abstract void Dispose(bool disposing);

		/// <summary>
		/// Disposed state indicator.
		/// </summary>
		/// <remarks>
		/// <c>true</c> if object Dispose() called.
		/// </remarks>
		public bool Disposed { get { return (m_disposed != 0) ; } }

		#region Fields

		/// <summary>
		/// This is 0 while the object is live and 1 once Dispose has started. It is an int rather
		/// than a bool so that Interlocked.CompareExchange can operate on it.
		/// </summary>
		private int m_disposed;

		#endregion
	}
}
