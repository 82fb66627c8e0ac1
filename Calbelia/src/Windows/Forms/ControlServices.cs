using System.Collections;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;

using Calbelia.Win32;

using Log = Calbelia.Diagnostics.Log.Log;

namespace Calbelia.Windows.Forms
{
	/// <summary>
	/// Services that extend <see cref="System.Windows.Forms.Control"/>
	/// </summary>
	public class ControlServices
	{
		#region protected

		/// <summary>
		/// Signature shared by BeginInvoke and Invoke so DoSetForeground runs on the thread that
		/// owns the control.
		/// </summary>
		delegate NativeWindowHandle SetForegroundHandler ( Control control );

		#endregion
		#region Properties

		/// <summary>
		/// Gets the currently executing thread <see cref="System.Windows.Forms.Control"/>
		/// </summary>
		public static System.Windows.Forms.Control CurrentThreadTopLevelControl
		{
			get
			{
				// Only windows that belong to this library's Windows Forms controls map to a
				// Control; other top-level windows of the thread yield null and are skipped.
				foreach ( NativeWindowHandle windowHandle in NativeWindowHandle.CurrentThreadTopLevelWindows )
				{
					Control mainControl = Control.FromHandle(windowHandle.Handle);
					if ( mainControl != null )
						return mainControl;
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the set of <see cref="System.Windows.Forms.Control"/>s on the currently executing thread
		/// </summary>
		public static System.Windows.Forms.Control[] CurrentThreadTopLevelControls
		{
			get
			{
				ArrayList controlList = new ArrayList();

				foreach ( NativeWindowHandle windowHandle in NativeWindowHandle.CurrentThreadTopLevelWindows )
				{
					Control control = Control.FromHandle(windowHandle.Handle);
					if ( control != null )
						controlList.Add(control);
				}

				// Returns an empty array, never null, when no top-level window on the thread is a
				// Control.
				return (System.Windows.Forms.Control[]) controlList.ToArray(typeof(System.Windows.Forms.Control));
			}
		}

		/// <summary>
		/// Gets the <see cref="System.Windows.Forms.Form"/> control on the currently executing thread
		/// </summary>
		public static System.Windows.Forms.Form CurrentThreadTopLevelForm
		{
			get
			{
				foreach ( NativeWindowHandle windowHandle in NativeWindowHandle.CurrentThreadTopLevelWindows )
				{
					Control mainControl = Control.FromHandle(windowHandle.Handle);
					// The is test also rejects null, so native-only windows are skipped without a
					// separate check.
					if ( mainControl is Form )
						return (System.Windows.Forms.Form) mainControl;
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the set of <see cref="System.Windows.Forms.Form"/>s on the currently executing thread
		/// </summary>
		public static System.Windows.Forms.Form[] CurrentThreadTopLevelForms
		{
			get
			{
				ArrayList formList = new ArrayList();

				foreach ( NativeWindowHandle windowHandle in NativeWindowHandle.CurrentThreadTopLevelWindows )
				{
					Control control = Control.FromHandle(windowHandle.Handle);
					if ( control is Form )
						formList.Add(control);
				}

				return (Form[]) formList.ToArray(typeof(System.Windows.Forms.Form));
			}
		}

		/// <summary>
		/// Gets the main <see cref="System.Windows.Forms.Form"/> control of the current process
		/// </summary>
		public static System.Windows.Forms.Form CurrentProcessMainForm
		{
			get
			{
				NativeWindowHandle mainWindow = NativeWindowHandle.CurrentProcessMainWindow;
				// If the process has no main window, the handle maps to no Control and the
				// property returns null.
				Control mainControl = Control.FromHandle(mainWindow.Handle);
				if ( mainControl is Form )
					return (System.Windows.Forms.Form) mainControl;

				return null;
			}
		}

		#endregion 
		#region Methods

		/// <summary>
		/// Sets a <see cref="Control"/> to the foreground durring it's message loop
		/// </summary>
		/// <remarks>Use this method during the Form.Load handler and OnLoad methods to bring a form to the foreground</remarks>
		/// <param name="control">The <see cref="Control"/> to set to the foreground</param>
		public static void BeginSetForeground ( System.Windows.Forms.Control control )
		{
			// BeginInvoke needs a live handle, so disposed controls are ignored rather than
			// queued.
			if ( control == null || control.IsDisposed )
				return;

			// Queued rather than run now, so the call runs after the current message, such as a
			// Load handler, has finished.
			control.BeginInvoke((SetForegroundHandler)DoSetForeground, new object[] {control});
		}

		/// <summary>
		/// Sets a <see cref="Control"/> to the foreground on the thread that owns it
		/// </summary>
		/// <remarks>Use this method during the Form.Load handler and OnLoad methods to bring a form to the foreground</remarks>
		/// <param name="control">The <see cref="Control"/> to set to the foreground</param>
		/// <returns>The <see cref="NativeWindowHandle"/> window the was previously in the foreground</returns>
		public static NativeWindowHandle SetForeground ( System.Windows.Forms.Control control )
		{
			if ( control == null || control.IsDisposed )
				return NativeWindowHandle.NullWindow;

			// Foreground changes must run on the owning thread, so calls from other threads are
			// marshaled and block until done.
			if ( control.InvokeRequired )
				return (NativeWindowHandle) control.Invoke((SetForegroundHandler)DoSetForeground, new object[] {control});
			else
				return DoSetForeground(control);
		}

		/// <summary>
		/// Cancel an owning menu
		/// </summary>
		/// <param name="menuOwner">The owning <see cref="IWin32Window"/></param>
		public static void CancelMode ( System.Windows.Forms.IWin32Window menuOwner )
		{
			// NOTE: we don't bother with a safe send here since WM_CANCELMODE
			// is a synchronous message...
			new NativeWindowHandle(menuOwner).SendMessage(Calbelia.Win32.Constants.WindowMessage.WM_CANCELMODE);
		}

		static NativeWindowHandle DoSetForeground ( System.Windows.Forms.Control control )
		{
			return new NativeWindowHandle(control).SetForeground(true);
		}

		#endregion
	}
}
