/*
 * Groups four independent helpers. Delegates declares delegate signatures and runs them without
 * waiting: each AsyncInvoke overload calls BeginInvoke with a matching Done callback, and that
 * callback calls EndInvoke to finish the call. Environment answers questions about the host
 * through registry reads, shell folder lookups and checks of OSVersion. MultiDispatchDelegate
 * keeps EventHandlers in a Hashtable of SyncEventHandler groups keyed by Mode, changes them under
 * the table's SyncRoot lock, and dispatches over a copy of the table taken under that lock.
 * RandomGenerator is a seedable integer generator built from a single int state.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Data;
using System.Security.Principal;
using System.IO.Ports;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security;
namespace Calbelia
{
#region Global

/// <summary>
/// Holds delegate signatures and static helpers that queue them on the thread pool; every
/// AsyncInvoke overload pairs BeginInvoke with the Done callback for its own delegate type, so each
/// started call is ended by EndInvoke.
/// </summary>
public class Delegates 
{

	#region Delegate Classes

	public delegate void ActivationItem(Calbelia.Threading.IActivationItem item);
	public delegate void ArgsHandler(object[] args);
	public delegate void Boolean(bool val);
	public delegate bool BooleanGet(object target);
	public delegate void BooleanSet(object target, bool val);	
	public delegate Control ControlGet(object target);	
	public delegate void ControlSet(object target, Control val);
	public delegate object GenericQuery(params object[] args);
	public delegate void Integer(int val);
	public delegate int IntegerGet(object target);	
	public delegate void IntegerSet(object target, int val);	
	public delegate void InvokeEvent(EventHandler handler, object sender, EventArgs args);
	public delegate void InvokeEvents(Delegate[] handlers, object sender, EventArgs args);
	public delegate void InvokeRemoteEvent(RemoteEvent toInvokeHandler, int id, object sender, EventArgs args);
	public delegate void InvokeRemoteEvents(Delegate[] toInvokeHandlers, int id, object sender, EventArgs args);	
	public delegate void ListViewItemCollectionSet(ListView target, ListView.ListViewItemCollection val);
	public delegate ListView.ListViewItemCollection ListViewItemCollectionGet(ListView target);
	public delegate void ObjectHandler(object obj);
	public delegate void ObjectSet(object target, object val);
	public delegate object ObjectGet(object target);	
	public delegate void PointSet(object target, Point val);
	public delegate Point PointGet(object target);	
	public delegate void RemoteEvent(int id, object sender, EventArgs args);
	public delegate void SelectedListViewItemCollectionSet(ListView target, ListView.SelectedListViewItemCollection val);
	public delegate ListView.SelectedListViewItemCollection SelectedListViewItemCollectionGet(ListView target);
	public delegate void SiteSet(object target, ISite site);
	public delegate ISite SiteGet(object target);	
	public delegate void String(string val);
	public delegate string StringGet(object target);	
	public delegate void StringSet(object target, string val);		
	public delegate TreeNodeCollection TreeNodeCollectionGet(TreeView target);	
	public delegate void TreeNodeCollectionSet(TreeView target, TreeNodeCollection val);	
	public delegate void TreeNodeSet(TreeView target, TreeNode val);	
	public delegate TreeNode TreeNodeGet(TreeView target);	
	public delegate void Void();	

	#endregion
	
	#region Static Methods

	/// <summary>
	/// Builds a "Type.Method" label for logging. An instance delegate reports its target's runtime
	/// type, so a method declared on a base class but bound to a derived object shows the derived
	/// type. A static delegate has a null Target and falls back to the declaring type, e.g. static
	/// Run on Calbelia.Worker gives "Calbelia.Worker.Run".
	/// </summary>
	public static string GetDescription(Delegate handler)
	{
		Type ot = handler.Target != null? handler.Target.GetType() : handler.Method.DeclaringType;
		StringBuilder objectName = new StringBuilder(ot.ToString());
		objectName.Append('.');
		objectName.Append(handler.Method.Name);
		return objectName.ToString();
	}		

	#endregion

	#region Asynchronous Public Interface
	
	/// <summary>
	/// Returns once the call is queued, and the handler runs on a thread-pool thread. BeginInvoke
	/// needs a delegate with exactly one target and throws ArgumentException for a multicast one.
	/// State is null because the Done callback takes the delegate back from the AsyncResult. The
	/// log check comes first so the description is built only under verbose logging, as in every
	/// overload below.
	/// </summary>
	public static void AsyncInvoke(Delegates.BooleanSet handler, object target, bool val)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(target, val, new AsyncCallback(DoneBooleanSet), null);	
	}	
	
	public static void AsyncInvoke(Delegates.Void handler)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(new AsyncCallback(DoneVoid), null);	
	}	
	
	public static void AsyncInvoke(Delegates.Boolean handler, bool val)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(val, new AsyncCallback(DoneBoolean), null);	
	}		
		
	public static void AsyncInvoke(Delegates.ObjectHandler handler, object obj)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 		
		handler.BeginInvoke(obj, new AsyncCallback(DoneObject), null);	
	}		

	public static void AsyncInvoke(Delegates.ArgsHandler handler, object[] args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(args, new AsyncCallback(DoneArgs), null);	
	}		
	
	public static void AsyncInvoke(Delegates.ActivationItem handler, Calbelia.Threading.IActivationItem item)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(item, new AsyncCallback(DoneActivationItem), null);	
	}		

	public static void AsyncInvoke(Delegates.RemoteEvent handler, int id, object sender, EventArgs args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(id, sender, args, new AsyncCallback(DoneRemoteEvent), null);	
	}		


	/// <summary>
	/// Two delegates are involved here: only the outer invoker runs asynchronously, and it decides
	/// how toInvokeHandler is called with id, sender and args.
	/// </summary>
	public static void AsyncInvoke(Delegates.InvokeRemoteEvent handler, Delegates.RemoteEvent toInvokeHandler, int id, object sender, EventArgs args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(toInvokeHandler, id, sender, args, new AsyncCallback(DoneInvokeRemoteEvent), null);	
	}		

	/// <summary>
	/// As above, but the invoker receives a whole array of handlers; the array is passed by
	/// reference, so changing it before the invoker reads it changes what gets called.
	/// </summary>
	public static void AsyncInvoke(Delegates.InvokeRemoteEvents handler, Delegate[] toInvokeHandlers, int id, object sender, EventArgs args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(toInvokeHandlers, id, sender, args, new AsyncCallback(DoneInvokeRemoteEvents), null);	
	}		
		
	public static void AsyncInvoke(EventHandler handler, object sender, EventArgs args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(sender, args, new AsyncCallback(DoneEventHandler), null);	
	}	

	public static void AsyncInvoke(Delegates.InvokeEvent handler, EventHandler toInvokeHandler, object sender, EventArgs args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(toInvokeHandler, sender, args, new AsyncCallback(DoneInvokeEvent), null);	
	}		

	public static void AsyncInvoke(Delegates.InvokeEvents handler, Delegate[] toInvokeHandlers, object sender, EventArgs args)
	{
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.BeginInvoke(toInvokeHandlers, sender, args, new AsyncCallback(DoneInvokeEvents), null);	
	}			
	#endregion

	#region Asynchronous Interface
	
	/// <summary>
	/// Generic completion callback. It finds EndInvoke by name through reflection, so it fits any
	/// delegate type at the cost of a late-bound call. An exception from the handler arrives
	/// wrapped in a TargetInvocationException rather than as itself.
	/// </summary>
	public static void Done(IAsyncResult ar)
	{
		Delegate handler = (Delegate)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		Type caller = handler.GetType();
		caller.InvokeMember("EndInvoke", BindingFlags.InvokeMethod, null, handler, new object[] { ar });
	}
		
	/// <summary>
	/// The cast to the remoting AsyncResult holds because delegate BeginInvoke returns that type,
	/// and AsyncDelegate is the same instance that was started. EndInvoke completes the call and
	/// rethrows on this pool thread any exception the handler threw, so failures surface here and
	/// not in the AsyncInvoke caller. The other typed Done methods below repeat these steps for
	/// their own delegate types.
	/// </summary>
	public static void DoneBooleanSet(IAsyncResult ar)
	{
		Delegates.BooleanSet handler = (Delegates.BooleanSet)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}	

	public static void DoneVoid(IAsyncResult ar)
	{
		Delegates.Void handler = (Delegates.Void)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}	
	
	public static void DoneBoolean(IAsyncResult ar)
	{
		Delegates.Boolean handler = (Delegates.Boolean)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}	

	public static void DoneObject(IAsyncResult ar)
	{
		Delegates.ObjectHandler handler = (Delegates.ObjectHandler)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}		
	
	public static void DoneArgs(IAsyncResult ar)
	{
		Delegates.ArgsHandler handler = (Delegates.ArgsHandler)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}		
	
	public static void DoneActivationItem(IAsyncResult ar)
	{
		Delegates.ActivationItem handler = (Delegates.ActivationItem)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}		
	
	public static void DoneRemoteEvent(IAsyncResult ar)
	{
		Delegates.RemoteEvent handler = (Delegates.RemoteEvent)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}	
	
	public static void DoneInvokeRemoteEvent(IAsyncResult ar)
	{
		Delegates.InvokeRemoteEvent handler = (Delegates.InvokeRemoteEvent)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		}
		handler.EndInvoke(ar);
	}	
	
	public static void DoneInvokeRemoteEvents(IAsyncResult ar)
	{
		Delegates.InvokeRemoteEvents handler = (Delegates.InvokeRemoteEvents)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}	
		
	public static void DoneEventHandler(IAsyncResult ar)
	{
		EventHandler handler = (EventHandler)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}	
	
	public static void DoneInvokeEvent(IAsyncResult ar)
	{
		Delegates.InvokeEvent handler = (Delegates.InvokeEvent)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}		
	
	public static void DoneInvokeEvents(IAsyncResult ar)
	{
		Delegates.InvokeEvents handler = (Delegates.InvokeEvents)((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate;		
		if (Log.IsVerboseEnabled) {
			Log.MethodEntry(GetDescription(handler));
		} 
		handler.EndInvoke(ar);
	}		

	#endregion

	#region Static Attributes

	/// <summary>
	/// Shared logger for all AsyncInvoke and Done methods; inside this class the name Log refers to
	/// this field, not to the type.
	/// </summary>
	[NonSerialized]
	static private Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

	#endregion

}

#endregion
}
namespace Calbelia.Core
{
#region Global

/// <summary>
/// Static facade over registry values, shell folders and OS version checks; it holds no state
/// besides the registry helper.
/// </summary>
public class Environment 
{

	#region Static Attributes

	/// <summary>
	/// Registry helper rooted at HKEY_CURRENT_USER with an empty base path; relative keys such as
	/// LdmUPVariables resolve under it, and machine-wide values are reached through its
	/// LocalMachine member.
	/// </summary>
	static private Configuration.Registry.ApplicationRegistryManager m_registry = new Configuration.Registry.ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, "");

	#endregion

	#region Constants

	/// <summary>
	/// Key paths end in a backslash so that a value name can be appended directly, as LdmGetDouble
	/// and LdmSetDouble do.
	/// </summary>
	public class Constants 
	{
		public const string InternetExplorer = @"Software\Microsoft\Internet Explorer\";
		public const string MailClients = @"Software\Clients\Mail\";
		public const string Ldm = @"Software\Calbelia\DesktopMessenger\";	
		public const string LdmUPVariables = @"Software\Calbelia\DesktopMessenger\UPVariables\";			
	}

	#endregion

	#region Globals

	/// <summary>
	/// Reads the Version value from the registry first; if it is absent or empty, the getter uses
	/// the file version of IExplore.exe under Program Files instead.
	/// </summary>
	static public string InternetExplorerVersion
	{
		get
		{
			string version = m_registry.LocalMachine.GetString(@"Software\Microsoft\Internet Explorer\Version", string.Empty);
			if (version == string.Empty)
			{
				FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\Internet Explorer\IExplore.exe");
				version = fileVersionInfo.FileVersion.ToString();
			}
			return version;
		}
	}

	/// <summary>
	/// Reads or writes the entry addressed by Constants.MailClients under LocalMachine, with an
	/// empty string as the read default; writing under LocalMachine normally needs administrative
	/// rights.
	/// </summary>
	static public string DefaultMailClient
	{
		get
		{
			return m_registry.LocalMachine.GetString(Constants.MailClients, string.Empty);
		}
		set
		{
			m_registry.LocalMachine.SetString(Constants.MailClients, value);
		}
	}

	/// <summary>
	/// The key is appended to the UPVariables path, e.g. "Zoom" reads
	/// Software\Calbelia\DesktopMessenger\UPVariables\Zoom under the current user, returning defVal
	/// when the helper finds nothing.
	/// </summary>
	static public double LdmGetDouble(string key, double defVal)
	{
		return m_registry.GetDouble(Constants.LdmUPVariables + key, defVal);
	}

	static public void LdmSetDouble(string key, double val)
	{
		m_registry.SetDouble(Constants.LdmUPVariables + key, val);
	}

	/// <summary>
	/// Presence depends on whether a COM server path resolves for the given ProgID. A path means
	/// present and null means absent. A COMException with the CLASS_E_CLASSNOTAVAILABLE code also
	/// means absent, and any other COM error is rethrown with its stack kept by the bare throw.
	/// </summary>
	static public bool IsWidcommPresent
	{
		get
		{
			try
			{
				return (Calbelia.IO.PathServices.GetComServerPath("BTXPPanel.BTXPPanel") != null);
			}
			catch (System.Runtime.InteropServices.COMException comEx)
			{
				const int CLASS_E_CLASSNOTAVAILABLE = -2147221005;
				if (comEx.ErrorCode == CLASS_E_CLASSNOTAVAILABLE)
				{
					return false;
				}
				else
				{
					throw;
				}
			}
		}
	}

	static public string CurrentProcessPath
	{
		get
		{
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			if (entryAssembly != null)
			{
				return entryAssembly.Location;
			}
			else
			{
				// special case: called within a native C++ process which uses the CLR
				return Process.GetCurrentProcess().MainModule.FileName;
			}
		}
	}

	/// <summary>
	/// On Win9x the System special folder ends in SYSTEM, so "32" is appended, e.g.
	/// C:\WINDOWS\SYSTEM becomes C:\WINDOWS\SYSTEM32. On NT the folder already is system32 and is
	/// used unchanged. Unlike System32Directory, this result does not go through ForceDirectory.
	/// </summary>
	static public string GetSystem32DirectoryName()
	{
		string directoryName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
		if (Win9x)
		{
			directoryName += "32";
		}
		return directoryName;
	}

	static public string  GetDriversDirectoryName()
	{
		return GetSystem32DirectoryName() + @"\Drivers";
	}

	static public string System32Directory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(GetSystem32DirectoryName());
		}
	}

	static public string DriversDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(GetDriversDirectoryName());
		}
	}
	
	/// <summary>
	/// GetCallingAssembly names the assembly whose code called this getter, so a library gets its
	/// own folder, not the executable's; if the JIT inlines the getter, the answer can move to the
	/// caller's caller.
	/// </summary>
	static public string CurrentAssemblyDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.GetLocalDirectory(Assembly.GetCallingAssembly());
		}
	}

	static public string CurrentProcessDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(Path.GetDirectoryName(CurrentProcessPath));
		}
	}

	static public string AllUsersDataDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
		}
	}

	static public string CurrentUserDataDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));
		}
	}

	/// <summary>
	/// Passing -1 as the token makes SHGetFolderPath return the Default User profile's folder
	/// rather than the current user's; the Local variant below works the same way.
	/// </summary>
	static public string DefaultUserDataDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(GetFolderPath(System.Environment.SpecialFolder.ApplicationData, -1));
		}
	}

	static public string LocalCurrentUserDataDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData));
		}
	}

	static public string LocalDefaultUserDataDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, -1));
		}
	}
	
	static public string CommonProgramFilesDirectory
	{
		get
		{
			return Calbelia.IO.PathServices.ForceDirectory(GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles, -1));
		}
	}

	/// <summary>
	/// Gives the Personal folder with no trailing backslash, e.g. C:\Docs. When the COM check finds
	/// Widcomm, it gives C:\Docs\Bluetooth Exchange Folder\ with one.
	/// </summary>
	static public string BluetoothExchangeDirectory
	{
		get
		{
			string exchangePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			if (IsWidcommPresent)
			{
				exchangePath += @"\Bluetooth Exchange Folder\";
			}
			return exchangePath;
		}
	}
	
	#endregion
	
	#region Platform Info

	/// <summary>
	/// Each platform flag compares OSVersion.Platform alone; the release checks below refine Win9x
	/// and WinNT by version numbers.
	/// </summary>
	static public bool Win31
	{
		get
		{
			return System.Environment.OSVersion.Platform == PlatformID.Win32S;
		}
	}

	static public bool Win9x
	{
		get
		{
			return System.Environment.OSVersion.Platform == PlatformID.Win32Windows;
		}
	}

	static public bool WinNT
	{
		get
		{
			return System.Environment.OSVersion.Platform == PlatformID.Win32NT;
		}
	}

	static public bool WinCE
	{
		get
		{
			return System.Environment.OSVersion.Platform == PlatformID.WinCE;
		}
	}

	/// <summary>
	/// The Win9x family shares major version 4 and differs by minor: 0 for 95, 10 for 98, 90 for
	/// Me. The three ranges here split the family without overlap, e.g. 4.10 is only Win98.
	/// </summary>
	static public bool Win95
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return Win9x && (v.Minor < 10);
		}
	}

	static public bool Win98
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return Win9x && (v.Minor >= 10) && (v.Minor < 90);
		}
	}

	static public bool WinME
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return Win9x && (v.Minor >= 90);
		}
	}

	/// <summary>
	/// Within NT, 5.0 is taken as 2000. Any minor of 1 or more under major 5 counts as XP, so 5.2
	/// also reports true. Vista is any major of 6 or higher, later releases included.
	/// </summary>
	static public bool Win2K
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return WinNT && (v.Major == 5) && (v.Minor == 0);
		}
	}

	static public bool WinXP
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return WinNT && (v.Major == 5) && (v.Minor >= 1);
		}
	}

	static public bool Vista
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return WinNT && (v.Major >= 6);
		}
	}

	/// <summary>
	/// Win95 is split at build 1000: builds above it count as OSR2 and the rest as standard.
	/// </summary>
	static public bool Win95Standard
	{
		get
		{
			return Win95 && !Win95Osr2;
		}
	}

	static public bool Win95Osr2
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return Win95 && v.Build > 1000;
		}
	}

	/// <summary>
	/// Win98 is split at build 2222: that build and higher count as Second Edition, lower ones as
	/// first edition.
	/// </summary>
	static public bool Win98FirstEdition
	{
		get
		{
			return Win98 && !Win98SecondEdition;
		}
	}

	static public bool Win98SecondEdition
	{
		get
		{
			Version v = System.Environment.OSVersion.Version;
			return Win98 && (v.Build >= 2222);
		}
	}
	
	#endregion

	#region Private Methods
	
	
	/// <summary>
	/// Fills a 256-character buffer through the 9x or NT SHGetFolderPath import; the SpecialFolder
	/// enum's numeric value serves as the CSIDL and hToken as the user token. The PathDiscovery
	/// demand then checks that every caller on the stack may learn the path and throws
	/// SecurityException if one may not.
	/// </summary>
	static private string GetFolderPath(System.Environment.SpecialFolder folder, int hToken)
	{
		StringBuilder sb = new StringBuilder(256);
		if (Win9x)
		{
			Win32.UnsafeNativeMethods.SHGetFolderPath9x(IntPtr.Zero, (int) folder, new IntPtr(hToken), 0, sb);
		}
		else
		{
			Win32.UnsafeNativeMethods.SHGetFolderPath(IntPtr.Zero, (int) folder, new IntPtr(hToken), 0, sb);
		}
		string path = sb.ToString();

		new FileIOPermission(FileIOPermissionAccess.PathDiscovery, path).Demand();

		return path;

	}
	#endregion

}

#endregion
}
namespace Calbelia.Core
{
#region Global

/// <summary>
/// Handlers are grouped by Mode, one SyncEventHandler per distinct mode, and Dispatch passes each
/// group its mode's asynchronous flag and control. Adding, removing, counting and snapshotting all
/// lock the table's SyncRoot.
/// </summary>
public class MultiDispatchDelegate
{

	#region Mode

	/// <summary>
	/// The dispatch key. Because it overrides Equals and GetHashCode, two separately built Modes
	/// with the same flag and control select the same group.
	/// </summary>
	public class Mode 
	{

		#region Constructors

		public Mode() : this(false, null)
		{ }
		public Mode(bool asynchronous) : this(asynchronous, null)
		{ }
		public Mode(Control control) : this(false, control)
		{ }
		public Mode(bool asynchronous, Control control)
		{
			m_asynchronous = asynchronous;
			m_control = control;
		}

		#endregion

		#region Object Overrides

		/// <summary>
		/// Adds the flag's hash to the control's; equal Modes give equal hashes because Equals
		/// compares the same two fields.
		/// </summary>
		public override int GetHashCode()
		{
			int hashValue = m_asynchronous.GetHashCode();
			if (m_control != null)
			{
				hashValue += m_control.GetHashCode();
			}
			return hashValue;
		}

		/// <summary>
		/// Controls are compared with Control.Equals, which compares references unless overridden,
		/// so distinct controls never match; a null control matches only another null.
		/// </summary>
		public override bool Equals(object obj)
		{
			Mode asObj = obj as Mode;
			if (asObj == null)
			{
				return false;
			}
			if (this.m_asynchronous != asObj.IsAsynchronous)
			{
				return false;
			}
			if (this.m_control != null)
			{
				return this.m_control.Equals(asObj.Control);
			}
			return (asObj.Control == this.m_control);
		}

		public override string ToString()
		{
			return base.ToString() + (m_asynchronous? " asynchronous" : " synchronous") + (m_control == null? string.Empty : " " + m_control.ToString());
		}

		#endregion
		
		#region Globals

		public bool IsAsynchronous
		{
			get
			{
				return m_asynchronous;
			}
		}

		public Control Control
		{
			get
			{
				return m_control;
			}
		}

		#endregion

		#region Attributes
		
		private bool m_asynchronous;
		private Control m_control;

		#endregion

	}

	#endregion
	
	#region Operations

	/// <summary>
	/// Counts mode groups, not handlers; one group may hold many handlers.
	/// </summary>
	public bool IsEmpty
	{
		get 
		{
			return m_dispatcher.Count == 0;
		}
	}

	/// <summary>
	/// Sums invocation-list lengths across groups, e.g. groups with 3 and 2 handlers give 5.
	/// </summary>
	public int Count
	{
		get 
		{
			int count = 0;
			lock (SyncDispatch)
			{		
				foreach (SyncEventHandler handler in m_dispatcher.Values)
				{	
					count += handler.GetInvocationList().Length;
				}
			}
			return count;
		}
	}

	public bool HasEvent(EventHandler handler)
	{
		lock (SyncDispatch)
		{		
			foreach (SyncEventHandler seh in m_dispatcher.Values)
			{	
				if (seh.HasEvent(handler))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Stops as soon as the answer is sure. If the group count alone exceeds val, it returns true
	/// without reading any list; otherwise it adds list lengths until the sum exceeds val. E.g. val
	/// 4 with groups of 3 and 2: 2 groups is not above 4, then the sum goes 3, 5, and 5 &gt; 4
	/// gives true.
	/// </summary>
	internal bool HandlerCountGreaterThan(int val)
	{
		int count = 0;
		lock (SyncDispatch)
		{		
			ICollection values = m_dispatcher.Values;
			if (values.Count > val)
			{
				return true; // minimal number of sub-delegates
			}

			foreach (SyncEventHandler handler in values)
			{	
				count += handler.GetInvocationList().Length;
				if (count > val)
				{
					return true;
				}
			}
		}		
		return false;
	}

	#endregion

	#region Mutators

	/// <summary>
	/// Creates a group the first time a mode is seen; later Adds with an equal Mode append to that
	/// group.
	/// </summary>
	public void Add(EventHandler handler, Mode mode)
	{
		lock (SyncDispatch)
		{		
			SyncEventHandler seh = (SyncEventHandler) m_dispatcher[mode];
			if (seh == null)
			{
				seh = new SyncEventHandler();
				m_dispatcher[mode] = seh;
			}
			seh.Add(handler);
		}
	}

	/// <summary>
	/// Keys are collected during enumeration and removed afterwards, because a Hashtable must not
	/// change while its enumerator is in use. Groups whose Remove returns false are dropped, and
	/// the result counts the groups where it returned true.
	/// </summary>
	public int Remove(EventHandler handler)
	{
		int count = 0;
		lock (SyncDispatch)
		{					
			ArrayList emptyKeys = new ArrayList();
			System.Collections.IDictionaryEnumerator enu = m_dispatcher.GetEnumerator();

			while (enu.MoveNext())
			{
				SyncEventHandler seh = (SyncEventHandler) enu.Value;
				if (seh.Remove(handler))
				{
					count += 1;
				}
				else
				{
					emptyKeys.Add(enu.Key);
				}
			}
			foreach (Mode key in emptyKeys)
			{
				m_dispatcher.Remove(key);
			}
		}
		return count;
	}

	/// <summary>
	/// Same steps as Remove, but each group matches by handler target instead of by handler.
	/// </summary>
	public int RemoveTarget(object target)
	{
		int count = 0;
		lock (SyncDispatch)
		{					
			ArrayList emptyKeys = new ArrayList();
			System.Collections.IDictionaryEnumerator enu = m_dispatcher.GetEnumerator();

			while (enu.MoveNext())
			{
				SyncEventHandler seh = (SyncEventHandler) enu.Value;
				if (seh.RemoveTarget(target))
				{
					count += 1;
				}
				else
				{
					emptyKeys.Add(enu.Key);
				}
			}
			foreach (Mode key in emptyKeys)
			{
				m_dispatcher.Remove(key);
			}
		}
		return count;
	}

	#endregion
	
	#region Inter Thread Dispatcher

	/// <summary>
	/// Clone is shallow: the copy shares the SyncEventHandler objects but fixes which groups take
	/// part in this call. Groups added or dropped during dispatch therefore do not disturb the
	/// loop, and no lock is held while handlers run. Modes are visited in hash-table order, which
	/// is not the order they were added.
	/// </summary>
	public void Dispatch(object sender, EventArgs args)
	{
		Hashtable dispatcher;
		lock(SyncDispatch)
		{
			// minimize lock scope
			dispatcher = (Hashtable) m_dispatcher.Clone();
		}

		foreach (Mode mode in dispatcher.Keys)
		{
			SyncEventHandler seh = (SyncEventHandler) dispatcher[mode];
			seh.Invoke(sender, args, mode.IsAsynchronous, mode.Control);
		}
	}

	#endregion

	#region Globals
	
	/// <summary>
	/// The table's own SyncRoot is the single lock for every member above.
	/// </summary>
	private object SyncDispatch 
	{
		get 
		{
			return m_dispatcher.SyncRoot;
		}
	}
	
	#endregion

	#region Attributes

	private Hashtable m_dispatcher = new Hashtable();
	
	#endregion

}

#endregion
}
namespace Calbelia
{
#region Global

/// <summary>
/// Multiplicative generator x' = 16807 × x mod (2^31 − 1) using Schrage's split, so 16807 × x never
/// overflows an int: q = m / a = 127773 and r = m % a = 2836. The state starts at 0 until Seed or
/// SeedWithClock sets it.
/// </summary>
public class RandomGenerator
{

	#region Constants

	const int RANDOM_A = 16807;
	const int RANDOM_M = 2147483647;
	const int RANDOM_Q = 127773;
	const int RANDOM_R = 2836;
	const int RANDOM_TR = 1043618065;

	#endregion

	#region Operations

	static public RandomGenerator Make()
	{
		return new RandomGenerator();
	}

	public void Seed(int seed)
	{
		m_seed = seed;
	}

	/// <summary>
	/// TickCount counts milliseconds since boot, so two generators seeded in the same millisecond
	/// yield the same sequence.
	/// </summary>
	public void SeedWithClock()
	{
		m_seed = System.Environment.TickCount;
	}

	/// <summary>
	/// From seed 1: hi 0, lo 1, test 16807, so the state becomes 16807. Next time lo is 16807 and
	/// test is 16807 × 16807 = 282475249, still positive, so that becomes the state. A non-positive
	/// test is brought back into range by adding m.
	/// </summary>
	public int Next()
	{
		int hi, lo, test;

		hi = m_seed / RANDOM_Q;
		lo = m_seed % RANDOM_Q;
		test = RANDOM_A * lo - RANDOM_R * hi;
		if(test > 0)
		{
			m_seed = test;
		}
		else
		{      
			m_seed = test + RANDOM_M; 
		}
		return m_seed;
	}

	/// <summary>
	/// range counts both ends, e.g. Next(1, 6) gives range 6; a positive draw mod 6 is 0 to 5,
	/// shifted to 1 to 6.
	/// </summary>
	public int Next(int inf, int sup)
	{                                        
		int range;
		int randVal;                     
		range = sup - inf + 1;
		randVal = inf + Next() % range;
		return randVal;        
	}              

	/// <summary>
	/// Treats prob as a percentage. The draw is 1 to 100, so prob 30 is true for 30 of the 100
	/// values; prob 0 or less is never true and 100 or more always is.
	/// </summary>
	public bool Next(int prob)
	{
		int val = Next(1, 100);
		return val <= prob;
	}

	#endregion
	
	#region Attributes
	
    /// <summary>
    /// The only state; every call to Next replaces it with the value it returns, so the sequence
    /// depends on it alone.
    /// </summary>
    int m_seed;
	
	#endregion

}

#endregion
}
