using System;

namespace Calbelia
{
	/// <summary>
	/// Tells why an operation was canceled: by the user (no exception) or by an error.
	/// </summary>
	public class OperationCanceledEventArgs : EventArgs
	{
		public OperationCanceledEventArgs()
		{
		}

		public OperationCanceledEventArgs(Exception exception)
		{
			m_exception = exception;
		}

		/// <summary>
		/// The error that canceled the operation; null for a user cancel.
		/// </summary>
		public Exception Exception
		{
			get { return m_exception; }
		}

		private readonly Exception m_exception;
	}
}
