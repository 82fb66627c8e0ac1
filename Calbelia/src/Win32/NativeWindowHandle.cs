using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using Calbelia.Win32.Constants;

namespace Calbelia.Win32
{
	/// <summary>
	/// A window handle with the operations the programs perform on windows. The work is done
	/// through the Windows Forms control or native window that owns the handle in this process;
	/// a handle of another process, or of no window, gives neutral results (empty text, false,
	/// zero, NullWindow) and its commands do nothing.
	/// </summary>
	[Serializable]
	public class NativeWindowHandle : IWin32Window
	{
		/// <summary>Dialog item ids of the standard buttons, equal to the DialogResult values.</summary>
		public const int IDOK = 1;
		public const int IDCANCEL = 2;
		public const int IDYES = 6;

		/// <summary>Class name Windows gives to dialog boxes and message boxes.</summary>
		public const string DialogClassName = "#32770";

		private readonly IntPtr m_handle;

		public NativeWindowHandle(IntPtr handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// A window that has no handle yet gets one here, so the handle can be used right away.
		/// </summary>
		public NativeWindowHandle(IWin32Window window)
		{
			m_handle = (window == null) ? IntPtr.Zero : window.Handle;
		}

		#region Static members

		public static NativeWindowHandle NullWindow
		{
			get { return new NativeWindowHandle(IntPtr.Zero); }
		}

		/// <summary>
		/// The first visible top-level form of this process that has no owner, NullWindow if none.
		/// </summary>
		public static NativeWindowHandle CurrentProcessMainWindow
		{
			get
			{
				foreach (Form form in OpenForms())
				{
					if (form.TopLevel && form.Owner == null && form.Visible && form.IsHandleCreated)
					{
						return new NativeWindowHandle(form.Handle);
					}
				}
				return NullWindow;
			}
		}

		/// <summary>The top-level forms created by the calling thread.</summary>
		public static NativeWindowHandle[] CurrentThreadTopLevelWindows
		{
			get
			{
				ArrayList windows = new ArrayList();
				foreach (Form form in OpenForms())
				{
					if (form.TopLevel && form.IsHandleCreated && !form.InvokeRequired)
					{
						windows.Add(new NativeWindowHandle(form.Handle));
					}
				}
				return (NativeWindowHandle[])windows.ToArray(typeof(NativeWindowHandle));
			}
		}

		/// <summary>
		/// The top-level forms of the given process; only those of this process can be seen.
		/// </summary>
		public static NativeWindowHandle[] GetProcessTopLevelWindows(int processId)
		{
			ArrayList windows = new ArrayList();
			if (processId == CurrentProcessId)
			{
				foreach (Form form in OpenForms())
				{
					if (form.TopLevel && form.IsHandleCreated)
					{
						windows.Add(new NativeWindowHandle(form.Handle));
					}
				}
			}
			return (NativeWindowHandle[])windows.ToArray(typeof(NativeWindowHandle));
		}

		public static bool operator ==(NativeWindowHandle a, NativeWindowHandle b)
		{
			if (object.ReferenceEquals(a, b))
			{
				return true;
			}
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			return a.m_handle == b.m_handle;
		}

		public static bool operator !=(NativeWindowHandle a, NativeWindowHandle b)
		{
			return !(a == b);
		}

		#endregion

		#region Properties

		public IntPtr Handle
		{
			get { return m_handle; }
		}

		public bool IsNull
		{
			get { return m_handle == IntPtr.Zero; }
		}

		/// <summary>
		/// The Windows class name the window would have: "#32770" for a modal form (dialog or
		/// message box), "Button", "ComboBox", "Edit" or "Static" for those controls.
		/// </summary>
		public string ClassName
		{
			get
			{
				Control control = Control;
				if (control == null)
				{
					return (NativeWindow.FromHandle(m_handle) != null) ? "Window" : string.Empty;
				}
				if (control is Form)
				{
					return ((Form)control).Modal ? DialogClassName : "WindowsForms10.Window";
				}
				if (control is ButtonBase)
				{
					return "Button";
				}
				if (control is ComboBox)
				{
					return "ComboBox";
				}
				if (control is TextBoxBase)
				{
					return "Edit";
				}
				if (control is Label)
				{
					return "Static";
				}
				return "WindowsForms10.Window";
			}
		}

		public string Text
		{
			get
			{
				Control control = Control;
				return (control == null) ? string.Empty : control.Text;
			}
		}

		public WindowStyle Style
		{
			get
			{
				Control control = Control;
				WindowStyle style = 0;
				if (control == null)
				{
					return style;
				}
				if (control.Visible)
				{
					style |= WindowStyle.StyleVisible;
				}
				if (!control.Enabled)
				{
					style |= WindowStyle.Disabled;
				}
				if (control.Parent != null)
				{
					style |= WindowStyle.Child;
				}
				Form form = control as Form;
				if (form != null && form.WindowState == FormWindowState.Maximized)
				{
					style |= WindowStyle.Maximize;
				}
				if (form != null && form.WindowState == FormWindowState.Minimized)
				{
					style |= WindowStyle.Minimize;
				}
				return style;
			}
			set
			{
				Control control = Control;
				if (control != null)
				{
					bool visible = (value & WindowStyle.StyleVisible) != 0;
					bool enabled = (value & WindowStyle.Disabled) == 0;
					OnThread(control, delegate { control.Visible = visible; control.Enabled = enabled; });
				}
			}
		}

		/// <summary>Extended style bits: only WS_EX_TOPMOST (0x8) is known here.</summary>
		public int ExtendedStyle
		{
			get
			{
				Form form = Control as Form;
				return (form != null && form.TopMost) ? 0x00000008 : 0;
			}
		}

		public bool Enabled
		{
			get
			{
				Control control = Control;
				return control != null && control.Enabled;
			}
			set
			{
				Control control = Control;
				if (control != null)
				{
					OnThread(control, delegate { control.Enabled = value; });
				}
			}
		}

		public bool Visible
		{
			get
			{
				Control control = Control;
				return control != null && control.Visible;
			}
		}

		public bool IsMinimized
		{
			get
			{
				Form form = Control as Form;
				return form != null && form.WindowState == FormWindowState.Minimized;
			}
		}

		/// <summary>This process id for a window of this process, 0 otherwise.</summary>
		public int ProcessId
		{
			get
			{
				if (Control != null || NativeWindow.FromHandle(m_handle) != null)
				{
					return CurrentProcessId;
				}
				return 0;
			}
		}

		public NativeWindowHandle[] Children
		{
			get
			{
				ArrayList children = new ArrayList();
				Control control = Control;
				if (control != null)
				{
					foreach (Control child in control.Controls)
					{
						if (child.IsHandleCreated)
						{
							children.Add(new NativeWindowHandle(child.Handle));
						}
					}
				}
				return (NativeWindowHandle[])children.ToArray(typeof(NativeWindowHandle));
			}
		}

		public NativeWindowHandle ButtonOk
		{
			get { return GetDialogItem(IDOK); }
		}

		public NativeWindowHandle ButtonCancel
		{
			get { return GetDialogItem(IDCANCEL); }
		}

		public NativeWindowHandle ButtonYes
		{
			get { return GetDialogItem(IDYES); }
		}

		#endregion

		#region Methods

		public NativeWindowHandle SetForeground()
		{
			return SetForeground(false);
		}

		/// <summary>
		/// Activates the form of this window; restore also brings a minimized form back first.
		/// Returns the form that was active before, NullWindow if none.
		/// </summary>
		public NativeWindowHandle SetForeground(bool restore)
		{
			Form previous = Form.ActiveForm;
			NativeWindowHandle previousWindow = (previous != null && previous.IsHandleCreated) ? new NativeWindowHandle(previous.Handle) : NullWindow;
			Control control = Control;
			Form form = (control == null) ? null : control.FindForm();
			if (form != null)
			{
				OnThread(form, delegate
				{
					if (restore && form.WindowState == FormWindowState.Minimized)
					{
						form.WindowState = FormWindowState.Normal;
					}
					form.Activate();
				});
			}
			return previousWindow;
		}

		public void Show(ShowWindow command)
		{
			Control control = Control;
			if (control == null)
			{
				return;
			}
			Form form = control as Form;
			OnThread(control, delegate
			{
				switch (command)
				{
					case ShowWindow.Hide:
						control.Visible = false;
						return;
					case ShowWindow.Minimize:
						if (form != null) form.WindowState = FormWindowState.Minimized;
						break;
					case ShowWindow.Maximize:
						if (form != null) form.WindowState = FormWindowState.Maximized;
						break;
					case ShowWindow.Normal:
					case ShowWindow.Restore:
						if (form != null) form.WindowState = FormWindowState.Normal;
						break;
				}
				control.Visible = true;
				if (form != null && command != ShowWindow.ShowNoActivate && command != ShowWindow.Minimize)
				{
					form.Activate();
				}
			});
		}

		public void Restore()
		{
			Show(ShowWindow.Restore);
		}

		public void Minimize()
		{
			Show(ShowWindow.Minimize);
		}

		/// <summary>Closes the form of this window (the window itself when it is a form).</summary>
		public void Close()
		{
			Control control = Control;
			Form form = (control == null) ? null : control.FindForm();
			if (form != null)
			{
				OnThread(form, delegate { form.Close(); });
			}
		}

		/// <summary>Ends the modal form of this window with the given result.</summary>
		public void EndDialog(DialogResult result)
		{
			Form form = Control as Form;
			if (form != null)
			{
				OnThread(form, delegate { form.DialogResult = result; });
			}
		}

		/// <summary>
		/// The button of this dialog whose DialogResult, or else whose caption, is the one of the
		/// item id (IDOK is DialogResult.OK, IDYES is DialogResult.Yes, ...). NullWindow if none.
		/// </summary>
		public NativeWindowHandle GetDialogItem(int id)
		{
			Control control = Control;
			if (control == null || !Enum.IsDefined(typeof(DialogResult), id))
			{
				return NullWindow;
			}
			DialogResult result = (DialogResult)id;
			Button byCaption = null;
			foreach (Control child in control.Controls)
			{
				Button button = child as Button;
				if (button == null || !button.IsHandleCreated)
				{
					continue;
				}
				if (button.DialogResult == result)
				{
					return new NativeWindowHandle(button.Handle);
				}
				if (byCaption == null && string.Compare(button.Text.Replace("&", string.Empty), result.ToString(), true) == 0)
				{
					byCaption = button;
				}
			}
			return (byCaption != null) ? new NativeWindowHandle(byCaption.Handle) : NullWindow;
		}

		public void PerformClick()
		{
			IButtonControl button = Control as IButtonControl;
			if (button != null)
			{
				OnThread((Control)button, delegate { button.PerformClick(); });
			}
		}

		public IntPtr SendMessage(WindowMessage message)
		{
			return SendMessage(message, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Runs the window procedure of this window on its thread and returns its result.
		/// </summary>
		public IntPtr SendMessage(WindowMessage message, IntPtr wParam, IntPtr lParam)
		{
			object target = Target;
			if (target == null)
			{
				return IntPtr.Zero;
			}
			object[] args = new object[] { Message.Create(m_handle, (int)message, wParam, lParam) };
			Control control = target as Control;
			if (control != null && control.InvokeRequired)
			{
				control.Invoke(new MethodInvoker(delegate { CallWndProc(target, args); }));
			}
			else
			{
				CallWndProc(target, args);
			}
			return ((Message)args[0]).Result;
		}

		/// <summary>
		/// Queues the message to the thread of this window's control; false when the window is
		/// not a control of this process.
		/// </summary>
		public bool PostMessage(WindowMessage message, IntPtr wParam, IntPtr lParam)
		{
			Control control = Control;
			if (control == null)
			{
				return false;
			}
			object[] args = new object[] { Message.Create(m_handle, (int)message, wParam, lParam) };
			control.BeginInvoke(new MethodInvoker(delegate { CallWndProc(control, args); }));
			return true;
		}

		public override bool Equals(object obj)
		{
			NativeWindowHandle other = obj as NativeWindowHandle;
			return other != null && other.m_handle == m_handle;
		}

		public override int GetHashCode()
		{
			return m_handle.GetHashCode();
		}

		public override string ToString()
		{
			return m_handle.ToString("X");
		}

		#endregion

		#region Private members

		private static int CurrentProcessId
		{
			get { return Process.GetCurrentProcess().Id; }
		}

		/// <summary>A copy, so forms opened or closed meanwhile do not break the caller's loop.</summary>
		private static Form[] OpenForms()
		{
			FormCollection forms = Application.OpenForms;
			lock (forms)
			{
				Form[] copy = new Form[forms.Count];
				for (int i = 0; i < copy.Length; i++)
				{
					copy[i] = forms[i];
				}
				return copy;
			}
		}

		/// <summary>The Windows Forms control that owns the handle, null if none.</summary>
		private Control Control
		{
			get
			{
				if (IsNull)
				{
					return null;
				}
				try
				{
					return Control.FromHandle(m_handle);
				}
				catch (InvalidCastException)
				{
					// Mono throws this for the handle of a NativeWindow that is no control.
					return null;
				}
			}
		}

		/// <summary>The control or native window that owns the handle, null if none.</summary>
		private object Target
		{
			get
			{
				Control control = Control;
				return (control != null) ? (object)control : (IsNull ? null : NativeWindow.FromHandle(m_handle));
			}
		}

		private static void OnThread(Control control, MethodInvoker method)
		{
			if (control.InvokeRequired)
			{
				control.Invoke(method);
			}
			else
			{
				method();
			}
		}

		/// <summary>args[0] is the Message; the window procedure may change its Result.</summary>
		private static void CallWndProc(object target, object[] args)
		{
			MethodInfo wndProc = target.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);
			wndProc.Invoke(target, args);
		}

		#endregion
	}
}
