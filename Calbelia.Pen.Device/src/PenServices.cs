using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Device.Phal;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// Utility class for accessing a number of MDI services in a modal 
	/// fashion. Services include:
	/// Setting or removing the password.
	/// Authenticating the password.
	/// Showing the transaction log.
	/// </summary>
	public class PenServices
	{
        private static AuthenticatingHandler authenticating;
		[NonSerialized]
        private static Log log = new Log();

		/// <summary>
		/// This method performs modally the set password or change password operation.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="owner">The owning <see cref="Control"/></param>
		public static void SetOrChangePassword(IPen pen, Control owner)
		{
			// The mode follows the pen's current state. Change is chosen when a password exists
			// and Set when none does, so the dialog is never asked to change a missing password.
			PasswordMode mode = pen.IsPasswordSet ? PasswordMode.Change : PasswordMode.Set;
			RemoteForm form = new RemoteForm(owner, pen.PasswordDialog);
			form.ShowDialog(pen, mode);
		}

		/// <summary>
		/// This method performs modally the remove password operation.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="owner">The owning <see cref="Control"/></param>
		public static void RemovePassword(IPen pen, Control owner)
		{
			// When no password is set this returns silently and shows no dialog.
			if (!pen.IsPasswordSet)
				return;
			RemoteForm form = new RemoteForm(owner, pen.PasswordDialog);
			form.ShowDialog(pen, PasswordMode.Remove);
		}

		/// <summary>
		/// Delegate called when the PenServices will 
		/// authenticate the Pen. This can be used
		/// to place the Pen in PasswordMode so special authenticating
		/// messages can be shown.
		/// </summary>
		public delegate void AuthenticatingHandler(IPen pen);

		/// <summary>
		/// Event fired before authenticating the Pen so 
		/// controls can set the Pen into an Authenticating mode - the only state
		/// when a user will be presented with the Authenticate dialog.
		/// </summary>
		public static event AuthenticatingHandler Authenticating
		{
			// The add and remove accessors lock, so handlers can subscribe and unsubscribe from
			// different threads without losing updates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { authenticating += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { authenticating -= value; }
		}
		
		/// <summary>
		/// This method performs modally the authenticate password operation. It will 
		/// display an authentication dialog box and check the password typed by the 
		/// user against the one registered in the pen.
		/// </summary>
		/// <remarks>
		/// If the ownerform is not null, it will auto-center as it is being launched.
		/// </remarks>
		/// <param name="pen">The pen.</param>
		/// <param name="owner">The owning <see cref="Control"/></param>
		/// <exception cref="PenNotAvailableException">Thrown if pen is not dockeded</exception>
		/// <exception cref="PasswordCanceledException">Thrown if user canceled
		/// password authentication</exception>
		public static void Authenticate(IPen pen, Control owner)
		{
			try
			{
                log.MethodEntry(pen.Id);
				// The docking check comes first. An undocked pen throws even if it is already
				// unlocked.
				if (!pen.IsDocked)
					throw new PenNotAvailableException();
				// An unlocked pen needs no dialog, so the method returns early without raising
				// Authenticating.
				if (pen.IsUnlocked)
					return;
				RemoteForm form = new RemoteForm(owner, pen.PasswordDialog);
                // Subscribers run after the form is built but before it is shown, so they can
                // switch the pen into its authenticating state first.
                if (authenticating != null)
                    authenticating(pen); 
				// Only Cancel and Abort become exceptions. Any other result counts as success.
				DialogResult result = form.ShowDialog(pen, PasswordMode.Authenticate);
				if (result == DialogResult.Cancel)
					throw new PasswordCanceledException(Resources.Manager.GetString("PasswordCanceledException"));
				// Abort is reported as the pen being unavailable, not as a cancelled password.
				if (result == DialogResult.Abort)
					throw new PenNotAvailableException();
			}
			finally
			{
				// The exit is logged on every path, including the early return and the exceptions
				// thrown above.
				log.MethodExit(pen.Id);
			}
		}

		/// <summary>
		/// Show the pen transaction log for the specified pen.
		/// </summary>
		/// <param name="pen">The pen.</param>
		public static void ShowTransactionLog(IPen pen)
		{
			// A null literal cannot bind to the Point overload because Point is a struct, so this
			// resolves to the Control overload with no owner.
			ShowTransactionLog(pen, null);
		}

		/// <summary>
		/// Show the pen transaction log for the specified pen at 
		/// a given location.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="location">The screen location.</param>
		public static void ShowTransactionLog(IPen pen, Point location)
		{
			// The null owner sends this call to the three-argument overload, which places the log
			// at the given location.
			ShowTransactionLog(pen, null, location);
		}

		/// <summary>
		/// Show the pen transaction log for the specified pen.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="owner">The owner, or null if none</param>
		public static void ShowTransactionLog(IPen pen, Control owner)
		{
			try
			{
                log.MethodEntry(pen.Id);
				if (!pen.IsDocked)
					throw new PenNotAvailableException();
                RemoteForm form = new RemoteForm(owner, pen.TransactionLog);
                // Show is not modal, so this returns while the log window stays open, unlike the
                // password dialogs that use ShowDialog.
                form.Show(pen);
			}
			finally
			{
				log.MethodExit(pen.Id);
			}
		}

        /// <summary>
		/// Show the pen transaction log for the specified pen at a given location.
		/// </summary>
        public static void ShowTransactionLog(IPen pen, Control owner, Point location)
		{
			try
			{
                log.MethodEntry(pen.Id);
				// Only docked pens can show their transaction log. Undocked pens throw before any
				// form is created.
				if (!pen.IsDocked)
					throw new PenNotAvailableException();
                RemoteForm form = new RemoteForm(owner, pen.TransactionLog);
                form.Show(pen, location);
			}
			finally
			{
				log.MethodExit(pen.Id);
			}
		}
	}
}
