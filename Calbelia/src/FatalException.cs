using System;
using Calbelia.Diagnostics.DesignByContract;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;

namespace Calbelia {

	[Serializable]
	public class FatalException : Exception
	{
		[NonSerialized] private static readonly Log Log = new Log();

		#region Entry Level

		/// <summary>
		/// Handlers live here until the next FatalException is constructed. Raise then clears the
		/// list, so each subscription fires at most once.
		/// </summary>
		[NonSerialized] private static FatalExceptionHandler m_occured;

		/// <summary>
		/// Allow user code recieve the actual event bypassing normal (throwing) AppDomain
		/// unhandled event processing.
		/// </summary>
		public static event FatalExceptionHandler Occured {
			add {
				lock (typeof(FatalException)) {
					// The handler is removed before it is added, so subscribing the same handler
					// twice still leaves only one copy.
					m_occured -= value;
					m_occured += value;
				}
			}
			remove {
				lock (typeof(FatalException)) {
					m_occured -= value;
				}
			}
		}

		#endregion

		#region Client Handlers

		/// <summary>
		/// This is an <see cref="FatalException.Occured"/> event handler that can be bound as a <see cref="FatalException.Occured"/>
		/// event handler, so that users aren't left in the blind. To use it simply incorporate the following
		/// code into the window form message loop 'Program.cs' Main():
		/// 
		/// FatalException.Occured +=
		///		new FatalExceptionHandler(FatalException.DefaultApplicationFatalExceptionHandler);
		/// </summary>
		/// <param name="e">New exception object.</param>
		public static void DefaultApplicationFatalExceptionHandler(FatalException e)
		{
			Exception inner = e.FatalInnerException;
			// The inner message is appended only when it differs, so the same text is not shown
			// twice.
			string message = (inner == null || e.Message == inner.Message) ? e.Message :
				e.Message + "\n\n" + inner.Message;

			MessageBox.Show(message,AppDomain.CurrentDomain.FriendlyName,
				MessageBoxButtons.OK,MessageBoxIcon.Error);

			// This ends the message loop after the user has dismissed the box.
			Application.Exit();
		}

		#endregion

		#region Object Model

		/// <summary>
		/// Initializes a new instance of the FatalException class.
		/// </summary>
		public FatalException()
		{
			Log.MethodEntry();
			// Raising happens in the constructor, so merely creating the exception reports it,
			// whether or not it is ever thrown.
			Raise(this);
		}

		/// <summary>
		/// Initializes a new instance of the FatalException class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public FatalException(string message) : base(message)
		{
			Log.MethodEntry(message);
			Raise(this);
		}

		/// <summary>
		/// Initializes a new instance of the FatalException class with a specified error message and
		/// fatal inner exception.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="fatalInnerException">Fatal inner exception.</param>
		public FatalException(string message,Exception fatalInnerException) : base (message)
		{
			Log.MethodEntry(message,fatalInnerException);

			m_fatalInnerException = fatalInnerException;

			Raise(this);
		}

		protected FatalException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info,context)
		{
			Raise(this);
		}

		/// <summary>
		/// Get original wrapped inner exception only reported through the AppDomain fatal exception
		/// handler.
		/// </summary>
		public Exception FatalInnerException
		{
			get { return m_fatalInnerException; }
		}

		#endregion

		#region Rehosting FatalException

		/// <summary>
		/// When set, <see cref="Throw"/> does not throw the exception it is given.
		/// </summary>
		public static bool DontThrow
		{
			get { return m_dontThrow; }
			set { m_dontThrow = value; }
		}
		
		#endregion

		#region Client Support

		/// <summary>
		/// This method should be called by clients who catch exceptions that can be 
		/// cancelled (if a method can work again if this exception is thrown there
		/// again).  This method filters fatal exceptions from cancellable exceptions.
		/// </summary>
		/// <param name="e">The exception to test.</param>
		public static void Rethrow(Exception e)
		{
			// A FatalException is rethrown with "throw e", which resets its stack trace. Any other
			// exception returns normally so the caller can carry on.
			if (e as FatalException != null) throw e;
		}

		#region Implementation

		public static void Throw(FatalException e)
		{
			// While DontThrow is set, the exception is still reported by its constructor but is
			// not thrown.
			if (!m_dontThrow) throw e;
		}

		private static void Raise(FatalException e)
		{
			// Fetch and clear one-shot handler.
			FatalExceptionHandler handler;
			lock(typeof(FatalException)) {
				// The list is taken and cleared under the lock, so that concurrent fatal
				// exceptions cannot both run the same handlers.
				handler = m_occured;
				m_occured = null;
			}

			if (handler == null) {
				// No handler is bound, so at least log the exception.
				Log.Error(e);
				return;
			}

			// A bound handler takes over reporting the exception.
			handler(e);
		}

		/// <summary>
		/// This is static, so the setting applies to the whole AppDomain.
		/// </summary>
		[NonSerialized] private static bool m_dontThrow;

		private Exception m_fatalInnerException;

		#endregion


		#endregion
	}
}
